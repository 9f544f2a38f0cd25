#!/usr/bin/env bash
# Builds every part of the solution and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Bookvar.sln -c Release
packages=$(dotnet nuget locals global-packages --list | sed -E 's/^global-packages: //')
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/Bookvar.Tests/bin/Release/net48/Bookvar.Tests.dll -parallel none
