#!/usr/bin/env bash
# Builds every project and runs all tests under Mono (windows under Xvfb).
#   ./build.sh        build and test
#   ./build.sh run    build and start the program
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SensoWin.slnx -c Debug -nologo -v q
if [ "${1:-test}" = run ]; then
  exec mono SensoWin/bin/Debug/net48/SensoWin.exe "${@:2}"
fi
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f tests/bin/results.xml
# the tests keep the program's settings and temporary files in a home folder of their own
rm -rf tests/bin/home && mkdir -p tests/bin/home
status=0
HOME="$PWD/tests/bin/home" timeout 1500 xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none -xml tests/bin/results.xml || status=$?
if [ -f tests/bin/results.xml ]; then
  passed=$(grep -o 'passed="[0-9]*"' tests/bin/results.xml | head -1 | tr -dc 0-9)
  failed=$(grep -o 'failed="[0-9]*"' tests/bin/results.xml | head -1 | tr -dc 0-9)
  echo "${passed:-0} passed, ${failed:-0} failed"
fi
exit $status
