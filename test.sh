#!/usr/bin/env bash
# Builds the whole solution (the stand-ins under stubs/ included) and runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AudioDjStudioApi.slnx -nologo -v q
out=tests/AudioDjStudioApi.Tests/bin/Debug/net48
MONO_IOMAP=all xvfb-run -a mono "$out/xunit/xunit.console.exe" "$out/AudioDjStudioApi.Tests.dll" -noshadow
