#!/usr/bin/env bash
# Builds the library, its tests, its example and the user32 stand-in with the dotnet SDK and gcc,
# then runs them with Mono:
#   ./run.sh test                build everything and run the tests under Xvfb
#   ./run.sh example [folder]    build everything and start the example (under Xvfb when there is
#                                no display); the file tree shows the folder, else the current one
# The Debian packages it needs are installed when they are missing.
set -euo pipefail
cd "$(dirname "$0")"

packages=(mono-devel xvfb xauth libgdiplus libgl1-mesa-dri libglx-mesa0 gcc)
missing=()
for package in "${packages[@]}"; do
    dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
    sudo=$([ "$(id -u)" = 0 ] || echo sudo)
    $sudo apt-get update -q
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${missing[@]}"
fi

# The user32 stand-in (stubs/user32): Mono finds libuser32.so on LD_LIBRARY_PATH.
mkdir -p stubs/user32/bin
gcc -shared -fPIC -O2 -Wall -o stubs/user32/bin/libuser32.so stubs/user32/user32.c
export LD_LIBRARY_PATH="$PWD/stubs/user32/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

tests=tests/Elrorio.Windows.Tools.ObteLor.Tests
dotnet build "$tests" -c Release -nologo -v q "-clp:ErrorsOnly;NoSummary"
dotnet build example -c Release -nologo -v q "-clp:ErrorsOnly;NoSummary"

case "${1:-test}" in
test)
    packages_dir=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
    runner="$packages_dir/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    log=$(mktemp)
    status=0
    # Mesa's softpipe rasterizer: llvmpipe's JIT stops with an illegal instruction on some
    # arm64 machines (this one among them), softpipe draws the same without a JIT.
    GALLIUM_DRIVER=softpipe xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner" \
        "$tests/bin/Release/net48/Elrorio.Windows.Tools.ObteLor.Tests.dll" -noshadow -parallel none \
        | tee "$log" || status=$?
    # xunit's summary as the plain closing line: "N passed, N failed, N skipped".
    sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
        { read -r total errors failed skipped && echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"; }
    rm -f "$log"
    exit $status
    ;;
example)
    shift
    example=example/bin/Release/net48/Elrorio.Windows.Tools.ObteLor.Example.exe
    if [ -n "${DISPLAY:-}" ]; then
        exec mono "$example" "$@"
    else
        exec xvfb-run -a -s "-screen 0 1280x800x24" mono "$example" "$@"
    fi
    ;;
*)
    echo "usage: ./run.sh test | ./run.sh example [folder]" >&2
    exit 2
    ;;
esac
