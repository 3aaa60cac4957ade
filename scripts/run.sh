#!/usr/bin/env bash
# Builds, tests and starts the suite on Debian with Mono: scripts/run.sh install|test|discoverer|zenvalio|minovik|usb|dallerix|browser
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
# The programs' paths use backslashes; Mono maps them.
export MONO_IOMAP=all

# Debian's packages the programs and tests need.
install() {
    local packages="mono-devel xvfb cups cups-client gcc libcups2-dev iproute2 procps"
    if ! dpkg -s $packages >/dev/null 2>&1; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
    fi
}

# Windows Forms needs an X display: a virtual one where there is none.
display() {
    if [ -z "${DISPLAY:-}" ]; then
        export DISPLAY=:99
        if ! pgrep -f "Xvfb :99" >/dev/null; then
            rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
            Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
            for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.1; done
        fi
    fi
}

# CUPS, with the stand-in embosser: the queue "Embosser", which writes each job unchanged to
# $EMBOSSER_OUTPUT (stubs/printer). A cupsd that was killed may stay listed as a zombie until it is
# reaped, so only a live one (running, sleeping or stopped) counts.
printer() {
    export EMBOSSER_OUTPUT=/var/spool/embosser/Embosser.out
    if ! grep -q '^FileDevice Yes' /etc/cups/cups-files.conf; then
        echo 'FileDevice Yes' >> /etc/cups/cups-files.conf
        pkill -x cupsd || true
        while pgrep -x -r R,S,D,T cupsd >/dev/null; do sleep 0.1; done
    fi
    pgrep -x -r R,S,D,T cupsd >/dev/null || cupsd
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -qx "scheduler is running" && break; sleep 0.1; done
    if ! lpstat -v Embosser >/dev/null 2>&1; then
        mkdir -p "$(dirname "$EMBOSSER_OUTPUT")"
        touch "$EMBOSSER_OUTPUT"
        chmod 644 "$EMBOSSER_OUTPUT"
        lpadmin -p Embosser -E -v "file://$EMBOSSER_OUTPUT" -P stubs/printer/Embosser.ppd 2>/dev/null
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
        printer
        stubs/embosser/start.sh network
        log=$(mktemp)
        timeout 30m dotnet test Embossers.sln 2>&1 | tee "$log"
        status=${PIPESTATUS[0]}
        # One plain closing line: "N passed, N failed".
        sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/tests: \2 passed, \1 failed/p' "$log" | tail -n 1
        rm -f "$log"
        exit $status ;;
    discoverer)
        display
        stubs/embosser/start.sh
        dotnet build 002_DordaVan/Embedded_Device_Discoverer.csproj
        broadcast_to "${BROADCAST_ADDRESS:-198.51.100.255}"
        cd 002_DordaVan/bin/Debug/net48
        exec mono Embedded_Device_Discoverer.exe ;;
    zenvalio)
        display
        printer
        dotnet build 003_ZenvaLio/ZenvaLio.csproj
        cd 003_ZenvaLio/bin/Debug/net48
        exec mono ZenvaLio.exe ;;
    minovik)
        stubs/embosser/start.sh
        dotnet build examples/Examples.csproj
        mono examples/bin/Debug/net48/Examples.exe minovik 198.51.100.255
        echo "--- what the stand-in embossers printed:"
        cat /tmp/embosser-standin.log ;;
    usb)
        # With VID:PID arguments, made-up device folders stand for what is plugged in.
        if [ $# -gt 1 ]; then
            export WMI_USB_DEVICES=$(mktemp -d) n=0
            for device in "${@:2}"; do
                mkdir "$WMI_USB_DEVICES/1-$((++n))"
                echo "${device%%:*}" > "$WMI_USB_DEVICES/1-$n/idVendor"
                echo "${device##*:}" > "$WMI_USB_DEVICES/1-$n/idProduct"
            done
        fi
        dotnet build examples/Examples.csproj
        mono examples/bin/Debug/net48/Examples.exe usb ;;
    dallerix)
        # A data folder of its own, so the libraries start from their defaults.
        printer
        export XDG_DATA_HOME=$(mktemp -d)
        dotnet build examples/Examples.csproj
        mono examples/bin/Debug/net48/Examples.exe dallerix Embosser
        echo "--- what reached the queue Embosser:"
        sleep 2
        cat "$EMBOSSER_OUTPUT" ;;
    browser)
        display
        dotnet build examples/Examples.csproj
        mono examples/bin/Debug/net48/Examples.exe browser "${2:-file://$root/002_DordaVan/help/fbge.html}" ;;
    *)
        echo "usage: scripts/run.sh install|test|discoverer|zenvalio|minovik|usb [VID:PID ...]|dallerix|browser [PAGE]" >&2
        exit 2 ;;
esac
