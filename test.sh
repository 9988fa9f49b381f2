#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests under Mono.
set -o pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build tests/Tests.csproj -c Release -nologo -v q || exit 1
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" tests/bin/Release/net48/Tests.dll -noshadow -parallel none -xml tests/bin/results.xml
rc=$?
passed=$(grep -o 'result="Pass"' tests/bin/results.xml 2>/dev/null | wc -l)
failed=$(grep -o 'result="Fail"' tests/bin/results.xml 2>/dev/null | wc -l)
echo "$passed passed, $failed failed"
exit $rc
