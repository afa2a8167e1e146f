#!/bin/bash
# Builds everything and runs all tests under Mono (needs Xvfb on $DISPLAY and the
# cable stand-in, both started by .ci/run or by hand as the README says).
set -e -o pipefail
cd "$(dirname "$0")/.."
dotnet build BHT900Tools.sln -v q -nologo
export MONO_IOMAP=all DISPLAY="${DISPLAY:-:99}" PATH="$PWD/stubs/bin:$PATH" LD_PRELOAD="$PWD/stubs/ptyioctl.so" EXPLORER_LOG=/tmp/bht-explorer.log
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
status=0
rm -f /tmp/bht-tests.log
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
    mono "$runner" "$dll" -noshadow -parallel none | tee -a /tmp/bht-tests.log || status=1
done
unset LD_PRELOAD
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+/ {
        gsub(/,/, ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t += $(i+1); if ($i == "Errors:") e += $(i+1); if ($i == "Failed:") f += $(i+1); if ($i == "Skipped:") s += $(i+1) } }
     END { printf "%d passed, %d failed\n", t - e - f - s, f + e }' /tmp/bht-tests.log
rm -f /tmp/bht-tests.log
exit $status
