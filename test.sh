#!/usr/bin/env bash
# Builds the whole solution (the stand-ins under stubs/ included) and runs every test project under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AudioDjStudioApi.slnx -nologo -v q
runner=tests/AudioDjStudioApi.Tests/bin/Debug/net48/xunit/xunit.console.exe
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/*.Tests/bin/Debug/net48/*.Tests.dll -noshadow
