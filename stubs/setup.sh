# Sourced by ./start.sh and ./test.sh: installs what this machine lacks (Debian's packages),
# builds the desktop's stand-in (stubs/desktop) and puts it where Mono's DllImport finds it.
missing=""
command -v mono > /dev/null || missing="$missing mono-complete"
command -v xvfb-run > /dev/null || missing="$missing xvfb"
command -v gcc > /dev/null || missing="$missing gcc"
dpkg -s libgdiplus > /dev/null 2>&1 || missing="$missing libgdiplus"
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

mkdir -p stubs/desktop/out
gcc -shared -fPIC -O2 -o stubs/desktop/out/libuser32.dll.so stubs/desktop/user32.c
export LD_LIBRARY_PATH="$PWD/stubs/desktop/out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
