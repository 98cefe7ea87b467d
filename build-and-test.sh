#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb, installing Debian's Mono and Xvfb first when they are missing.
set -euo pipefail
cd "$(dirname "$0")"
if ! dpkg -s mono-devel xvfb xauth libgdiplus >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth libgdiplus
fi
dotnet build AppClient.sln -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
timeout 600 xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/AppClient.Tests.dll -parallel none
