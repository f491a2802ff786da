/*
 * Clears the clipboard and parses the command-line options, then runs the snipping tool in clip
 * mode and waits for it to close. It then reads the captured image from the clipboard and either
 * saves it as a PNG to the --save path or prints it to the console as Base64-encoded PNG.
 */
using CommandLine;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace Clip4Emacs
{
    class Program
    {
        /// <summary>
        /// Clipboard access from Windows Forms requires a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Clearing first means the image read later comes from this capture and not from
            // earlier clipboard content.
            Clipboard.Clear();
            Parser.Default.ParseArguments<Options>(args)
                .WithParsed(o =>
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    //设置参数
                    //调用截图程序
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.FileName = "SnippingTool.exe";
                    process.StartInfo.Arguments = "/clip";
                    process.StartInfo.CreateNoWindow = true;
                    //启动这个截图程序
                    process.Start();                        //等待用户截图
                    // Blocking here ensures the clipboard is read only after the snipping tool has
                    // closed.
                    process.WaitForExit();
                    //转换剪切板保存的图片为Image类型
                    Image image = Clipboard.GetImage();//Image类型
                    // Matching is case-sensitive, so any value other than exactly "file" or
                    // "string" reaches the default message.
                    switch (o.Output)
                    {
                        case "file":
                            if (o.Path != null)
                            {
                                image.Save(o.Path, System.Drawing.Imaging.ImageFormat.Png);
                                break;
                            }
                            else
                            {
                                Console.WriteLine("Please provide a path to store the image.");
                                break;
                            }
                        case "string":
                            MemoryStream ms1 = new MemoryStream();
                            //非常重要，原来用bmp导致编码问题，最后某些字符是不对的，用png也算标准应该更合适
                            image.Save(ms1, System.Drawing.Imaging.ImageFormat.Png);
                            // Write adds no trailing newline, so the caller receives only the
                            // Base64 text.
                            Console.Write(Convert.ToBase64String(ms1.ToArray()));
                            ms1.Close();
                            break;
                        default:
                            Console.WriteLine("Please choose which output type: file or string.");
                            break;
                    }
                });
        }
        // Define a class to receive parsed values
        public class Options
        {
            [Option('o', "output", Required = true,
              HelpText = "Get Image from Clipboard and output it by file or string.")]
            public string Output { get; set; }
            /// <summary>
            /// This option has no short flag, and it is read only when the output is "file".
            /// </summary>
            [Option("save", Required = false,
              HelpText = "Save the Image to somewhere.")]
            public string Path { get; set; }
        }
    }
}
