#!/bin/sh
# Installs Debian's coturn and starts it as the STUN server of the STUN tests: UDP only, on
# 127.0.0.1 and 127.0.0.2, port 13478 and alternative port 13479 (so CHANGE-REQUEST is answered).
# It runs on this host's lo and again in the network namespace "stun" (only lo in it), where the
# STUN tests re-run themselves when the host name's address is not a loopback address.
# Idempotent; run as root.
set -e
if ! command -v turnserver >/dev/null || ! command -v ip >/dev/null; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y coturn iproute2
fi

start() {
	name=$1; shift
	pidfile=/run/stun-coturn-$name.pid
	if [ -f $pidfile ] && kill -0 "$(cat $pidfile)" 2>/dev/null; then return; fi
	"$@" turnserver -o -n -S -z -L 127.0.0.1 -L 127.0.0.2 -p 13478 --alt-listening-port 13479 \
		--no-tcp --no-tls --no-dtls --no-cli --pidfile $pidfile \
		--log-file /tmp/stun-coturn-$name.log --simple-log --no-stdout-log
}

start host
if [ ! -e /run/netns/stun ]; then ip netns add stun || echo "coturn.sh: no network namespace 'stun'"; fi
if [ -e /run/netns/stun ]; then
	ip -n stun link set lo up
	mkdir -p /etc/netns/stun
	echo "127.0.0.1 localhost $(hostname)" > /etc/netns/stun/hosts
	start netns ip netns exec stun
fi
