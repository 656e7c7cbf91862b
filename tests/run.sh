#!/bin/sh
# Builds Lanneria and its tests, lays out a copy of the shipped folders around a bin/ that holds
# the program, the tests and the xunit runner (Program finds Models/ and the rest beside bin/),
# then runs the tests under Mono and Xvfb inside a network namespace that has only loopback,
# with the printer stand-in running (Mono reads the printers at start).
set -e
cd "$(dirname "$0")/.."
repo="$PWD"
dotnet build -nologo -v q -clp:ErrorsOnly tests/Lanneria.Tests/Lanneria.Tests.csproj
root=$(mktemp -d /tmp/lanneria-tests.XXXXXX)
mkdir -p "$root/bin" "$root/home"
for d in Models Bitmaps Responses Mibs Reports Export Documentation Backgrounds readme.txt; do
	[ -e "$d" ] && cp -r "$d" "$root/"
done
cp tests/Lanneria.Tests/bin/Debug/net48/* "$root/bin/"
gcc -shared -fPIC -o "$root/bin/libkernel32beep.so" stubs/beep.c
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* "$root/bin/"
cd "$root"
unshare -n sh -c "ip link set lo up
	'$repo/stubs/printer' '$root/printer' & printer=\$!
	sleep 1
	CUPS_SERVER='$root/printer/cups.sock' HOME='$root/home' PATH='$repo/stubs:$PATH' MONO_IOMAP=all timeout -k 10 1800 xvfb-run -a mono bin/xunit.console.exe bin/Lanneria.Tests.dll -parallel none -noshadow $*
	rc=\$?
	kill \$printer
	exit \$rc"
