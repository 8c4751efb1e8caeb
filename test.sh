#!/usr/bin/env bash
# Builds the whole solution (the stand-ins under stubs/ included) and runs every test project under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AudioDjStudioApi.slnx -nologo -v q
runner=tests/AudioDjStudioApi.Tests/bin/Debug/net48/xunit/xunit.console.exe
# A home and a temporary folder of their own: the file dialogs the tests answer start empty.
scratch=$(mktemp -d)
trap 'rm -rf "$scratch"' EXIT
HOME="$scratch" TMPDIR="$scratch" MONO_IOMAP=all xvfb-run -a mono "$runner" tests/*.Tests/bin/Debug/net48/*.Tests.dll -noshadow
