#!/usr/bin/env bash
# Builds the program, its tests and the printer stand-in, then runs the tests (as root) in their
# own network namespace "pc", joined by a veth pair to "printer", where the printer stand-in
# answers; the search and save broadcasts so never reach the machine's own network.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj
dotnet build stubs/Printer/Printer.csproj
export PRINTER_ARGS="00-11-22-AA-BB-0C 10.77.0.50 255.255.255.0 10.77.0.254 0"

trap 'kill ${printer:-} 2>/dev/null; ip netns del pc; ip netns del printer' EXIT
ip netns add pc
ip netns add printer
ip link add vpc type veth peer name vpr
ip link set vpc netns pc
ip link set vpr netns printer
ip -n pc addr add 10.7.0.1/24 dev vpc
ip -n printer addr add 10.7.0.2/24 dev vpr
for ns in pc:vpc printer:vpr; do
    ip -n "${ns%:*}" link set "${ns#*:}" up
    ip -n "${ns%:*}" link set lo up
done

ip netns exec printer dotnet stubs/Printer/bin/Debug/net10.0/Printer.dll $PRINTER_ARGS &
printer=$!
sleep 1
ip netns exec pc xvfb-run -a dotnet test tests/Tests.csproj --no-build
