#!/usr/bin/env bash
# Builds Program and runs it as a user does: the export and its error paths.
cd "$(dirname "$0")" && dotnet build -nologo -v q || exit 1
t=$(mktemp -d) passed=0 failed=0
run() { out=$(dotnet bin/Debug/net10.0/Program.dll "$@"); code=$?; }
check() { if eval "$2"; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL: $1: $out"; fi; }

run stubs/sample.prt $t/out.pdf "SHEET 2"
check export '[ $code = 0 ] && grep -q "(SHEET 2)" $t/out.pdf && ! grep -q "SHEET 1" $t/out.pdf'

run stubs/sample.prt $t/none.pdf "SHEET 3"
check "missing sheet" '[ $code = 1 ] && [[ $out == *"Could not find drawing sheet \"SHEET 3\" in part \"sample\""* ]] && [ ! -e $t/none.pdf ]'

run stubs/sample.prt $t/x.pdf
check "too few arguments" '[ $code = 1 ] && [[ $out == *IndexOutOfRangeException* ]]'
run $t/absent.prt $t/x.pdf "SHEET 1"
check "unreadable part" '[ $code = 1 ] && [[ $out == *"Error Code: "[1-9]* ]]'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
