#!/usr/bin/env bash
# Builds the stand-ins, both parts, the example host and the tests into build/, then runs the
# tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -o build/libuser32.so stubs/win32/user32.c -lX11
gcc -shared -fPIC -o build/libkernel32.so stubs/win32/kernel32.c
gcc -o build/mcwindows stubs/win32/mcwindows.c -lX11
gcc -o build/sendmsg stubs/win32/sendmsg.c -Lbuild -luser32 -Wl,-rpath,'$ORIGIN'
dotnet build 001_PicassoAddIn/example/PicassoHost.csproj -nologo -v q
dotnet build tests/tests.csproj -nologo -v q
cd build
MONO_REGISTRY_PATH="$(mktemp -d)" xvfb-run -a mono \
    "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests.dll -noshadow
