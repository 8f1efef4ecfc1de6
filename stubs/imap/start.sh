#!/usr/bin/env bash
# Starts the IMAP stand-in (Debian's dovecot-imapd) on 127.0.0.1:10143 and fills its one
# mailbox from seed/: each folder there is an IMAP folder, each .eml file a message in it.
# Running it again stops the running server and starts afresh with the same mail.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
conf="$here/dovecot.conf"
user=$(cut -d: -f1 "$here/users")
dovecot -c "$conf" stop 2>/dev/null || true
rm -rf /tmp/imap-standin
mkdir -p /tmp/imap-standin/run /tmp/imap-standin/home
cp "$here/users" /tmp/imap-standin/users
chown dovecot:dovecot /tmp/imap-standin/home
dovecot -c "$conf"
cd "$here/seed"
for folder in $(find . -mindepth 1 -type d | sed 's|^\./||' | sort); do
    if [ "$folder" != "INBOX" ]; then
        doveadm -c "$conf" mailbox create -u "$user" "$folder"
    fi
    for message in "$folder"/*.eml; do
        [ -e "$message" ] || continue
        doveadm -c "$conf" save -u "$user" -m "$folder" < "$message"
    done
done
echo "IMAP stand-in: 127.0.0.1:10143, login $user"
