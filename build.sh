#!/usr/bin/env bash
# Installs what is missing (mono, libgdiplus, xvfb), builds every part and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! ls /usr/lib/libgdiplus.so* >/dev/null 2>&1; then
  SUDO=$([ "$(id -u)" = 0 ] || echo sudo)
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq mono-complete libgdiplus xvfb xauth
fi
dotnet build TelteRio.slnx -nologo -v:q
xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo
