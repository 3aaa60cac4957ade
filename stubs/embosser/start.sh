#!/usr/bin/env bash
# Brings up the stand-in embossers' test network and starts two devices on it.
#   stubs/embosser/start.sh           network up; the devices (re)started, printing each request and
#                                     their state to /tmp/embosser-standin.log
#   stubs/embosser/start.sh network   network up only
# The devices live in the network namespace "embossers", behind the veth pair emb-host/emb-dev, on
# 198.51.100.0/24 (a documentation range, routed to the namespace only). This machine is
# 198.51.100.1 there, and the subnet's broadcast address is 198.51.100.255.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
ns=embossers

if ! ip netns list | grep -qw "$ns"; then
    ip netns add "$ns"
    ip link add emb-host type veth peer name emb-dev
    ip link set emb-dev netns "$ns"
    ip addr add 198.51.100.1/24 dev emb-host
    ip link set emb-host up
    ip netns exec "$ns" ip link set lo up
    ip netns exec "$ns" ip link set emb-dev up
    # A device that moves drops its old address without taking the other device's with it.
    ip netns exec "$ns" sysctl -qw net.ipv4.conf.all.promote_secondaries=1 net.ipv4.conf.emb-dev.promote_secondaries=1
fi
[ "${1:-}" = network ] && exit 0

pkill -f EmbosserStandIn.exe || true
ip netns exec "$ns" ip addr flush dev emb-dev
dotnet build "$here/EmbosserStandIn.csproj" -v quiet -nologo >/dev/null
ip netns exec "$ns" mono "$here/bin/Debug/net48/EmbosserStandIn.exe" emb-dev \
    Phoenix-1,02-00-00-00-00-01,198.51.100.11/24,120 \
    Cyclone-2,02-00-00-00-00-02,198.51.100.12/24,45 > /tmp/embosser-standin.log 2>&1 &
# Ready once both devices have taken their addresses.
for i in $(seq 100); do
    ip netns exec "$ns" ip -4 addr show dev emb-dev | grep -q 198.51.100.12/ && break
    sleep 0.1
done
