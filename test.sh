#!/usr/bin/env bash
# Builds the whole solution (the stand-ins under stubs/ included) and runs every test project under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build AudioDjStudioApi.slnx -nologo -v q
runner=tests/AudioDjStudioApi.Tests/bin/Debug/net48/xunit/xunit.console.exe
# A home and a temporary folder of their own: the file dialogs the tests answer start empty.
scratch=$(mktemp -d)
trap 'rm -rf "$scratch"' EXIT
# The runner's domains stay until the process ends, as a program's one domain does. Unloading one
# makes Mono finalize all its forms, fonts and pictures at once: twice that ended the run in a native
# crash as 016's domain unloaded (once in libgdiplus, deleting a font).
HOME="$scratch" TMPDIR="$scratch" MONO_IOMAP=all MONO_NO_UNLOAD=1 xvfb-run -a mono "$runner" tests/*.Tests/bin/Debug/net48/*.Tests.dll -noshadow
