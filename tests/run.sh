#!/usr/bin/env bash
# Installs what is missing, builds the root solution and runs every test under mono inside xvfb-run.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build FrontEnd.slnx -nologo -v q
python3 stubs/ddfplus-server/server.py & servers=$!
python3 stubs/arc-server/server.py & servers="$servers $!"
trap 'kill $servers' EXIT
sleep 1
export MONO_IOMAP=all TZ=Asia/Tokyo
packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')
cd tests/bin/Debug/net48
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll
