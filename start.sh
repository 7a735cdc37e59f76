#!/bin/bash
# Starts the program here: the image server's stand-in on a folder of images, the Windows
# desktop's stand-in, then the program under Mono (under xvfb-run when there is no DISPLAY).
# Usage: ./start.sh IMAGE_FOLDER
set -e
if [ ! -d "$1" ]; then
    echo "usage: ./start.sh IMAGE_FOLDER" >&2
    exit 2
fi
IMAGES="$(realpath "$1")"
cd "$(dirname "$0")"
. stubs/setup.sh

EXE=bin/Release/net48/BingPaper.exe
if [ ! -f $EXE ] || [ -n "$(find src BingPaper.csproj -newer $EXE)" ]; then
    dotnet build BingPaper.csproj -c Release
fi

# What a Windows profile always has and a fresh Linux home lacks.
mkdir -p "$HOME/Pictures" "$HOME/.mono/registry/CurrentUser/control panel/desktop"
export DESKTOP_WALLPAPER_FILE="${DESKTOP_WALLPAPER_FILE:-$HOME/.desktop_wallpaper}"

PORT="${BING_STUB_PORT:-8642}"
python3 stubs/bing/server.py "$PORT" "$IMAGES" &
SERVER=$!
trap 'kill $SERVER' EXIT
export BING_BASE_URL="http://127.0.0.1:$PORT"

if [ -n "$DISPLAY" ]; then
    mono $EXE
else
    xvfb-run -a mono $EXE
fi
