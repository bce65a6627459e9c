#!/usr/bin/env bash
# Installs what a fresh machine lacks (Mono, Xvfb, gcc), builds every part, the native driver
# stand-in and the host example, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
command -v gcc >/dev/null || need+=(gcc)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
dotnet build BradeVel.slnx -c Debug -nologo -v q
bash stubs/native/build.sh
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net452 -name xunit.console.exe | head -1)
cd tests/bin/Debug
# Mono's libgdiplus can abort natively (seldom) and then hang instead of exiting: the run is bounded,
# and only a runner that died that way (timeout or signal, exit code 124 and above) runs once more;
# failed tests are never run again.
for try in 1 2; do
  rc=0
  MONO_IOMAP=all timeout -k 10 900 xvfb-run -a mono "$runner" Tests.dll -parallel none || rc=$?
  [ $rc -lt 124 ] && exit $rc
  echo "test runner died (exit $rc)" >&2
done
exit $rc
