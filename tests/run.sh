#!/bin/sh
# Builds Lanneria and its tests, then runs the tests under Mono and Xvfb inside a network
# namespace that has only loopback (the program sweeps and polls the network it finds).
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q tests/Lanneria.Tests/Lanneria.Tests.csproj
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
unshare -n sh -c "ip link set lo up && PATH=\"$PWD/stubs:\$PATH\" MONO_IOMAP=all xvfb-run -a mono '$runner' tests/Lanneria.Tests/bin/Debug/net48/Lanneria.Tests.dll -parallel none $*"
