#!/usr/bin/env bash
# Builds, tests and starts the suite on Debian with Mono: scripts/run.sh install|test|discoverer
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"

# Debian's packages the programs and tests need.
install() {
    local packages="mono-devel xvfb"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
    fi
}

# Windows Forms needs an X display: a virtual one where there is none.
display() {
    if [ -z "${DISPLAY:-}" ]; then
        export DISPLAY=:99
        if [ ! -e /tmp/.X11-unix/X99 ]; then
            Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
            for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
        fi
    fi
}

# Points the built program's BroadcastAddress setting at $1.
broadcast_to() {
    sed -i '/name="BroadcastAddress"/,/<\/setting>/ s|<value>.*</value>|<value>'"$1"'</value>|' \
        002_DordaVan/bin/Debug/net48/Embedded_Device_Discoverer.exe.config
}

case "${1:-}" in
    install)
        install ;;
    test)
        display
        log=$(mktemp)
        dotnet test Embossers.sln 2>&1 | tee "$log"
        status=${PIPESTATUS[0]}
        # One plain closing line: "N passed, N failed".
        sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/tests: \2 passed, \1 failed/p' "$log" | tail -n 1
        rm -f "$log"
        exit $status ;;
    discoverer)
        display
        dotnet build 002_DordaVan/Embedded_Device_Discoverer.csproj
        broadcast_to "${BROADCAST_ADDRESS:-127.0.0.1}"
        cd 002_DordaVan/bin/Debug/net48
        exec mono Embedded_Device_Discoverer.exe ;;
    *)
        echo "usage: scripts/run.sh install|test|discoverer" >&2
        exit 2 ;;
esac
