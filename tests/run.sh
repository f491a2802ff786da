#!/bin/bash
# Runs the built program as a user would, with the snipping tool's stand-in first on PATH.
# Run under a display: xvfb-run -a bash tests/run.sh
cd "$(dirname "$0")/.."
export PATH="$PWD/stubs:$PATH"
pass=0 fail=0
check() { # name, expected text, program arguments...
  local name=$1 want=$2; shift 2
  local out; out=$(mono bin/Release/net48/Program.exe "$@" 2>&1)
  if [[ $out == *"$want"* ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $name: $out"; fi
}
# The output type's hints
check "file without --save" "Please provide a path to store the image." -o file
check "unknown output type" "Please choose which output type: file or string." -o other
# The parser's own errors
check "no -o" "Required option 'o, output' is missing." --save snip.png
echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
