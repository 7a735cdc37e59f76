#!/bin/bash
# Installs what is missing, builds, and runs all tests under Xvfb with the stand-ins of stubs/.
set -e
cd "$(dirname "$0")"
. stubs/setup.sh

dotnet build tests/BingPaper.Tests/BingPaper.Tests.csproj -c Release
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

# A profile of its own, with what a Windows profile always has, so that the tests leave the
# user's pictures, registry and desktop alone.
export HOME="$(mktemp -d)"
trap 'rm -rf "$HOME"' EXIT
mkdir -p "$HOME/Pictures" "$HOME/.mono/registry/CurrentUser/control panel/desktop"
export DESKTOP_WALLPAPER_FILE="$HOME/.desktop_wallpaper"

xvfb-run -a mono "$RUNNER" tests/BingPaper.Tests/bin/Release/net48/BingPaper.Tests.dll
