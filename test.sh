#!/usr/bin/env bash
# Installs what is missing (Debian), builds everything, and runs all tests under Xvfb; fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb xauth fonts-wqy-zenhei gcc"
dpkg -s $packages >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $packages; }
dotnet build All.slnx
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow
