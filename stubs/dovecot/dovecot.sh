#!/bin/bash
# Starts (start) or stops (stop) the local IMAP stand-in for Gmail and Office 365: Debian's Dovecot with
# stubs/dovecot/dovecot.conf, an empty mail folder in /tmp/calvifen-dovecot and the account of stubs/dovecot/passwd.
here=$(cd "$(dirname "$0")" && pwd)
dir=/tmp/calvifen-dovecot
pid=$(cat $dir/run/master.pid 2>/dev/null) && kill "$pid" && while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
[ "$1" = stop ] && exit 0
rm -rf $dir && mkdir -p $dir/run $dir/mail && chown dovecot:dovecot $dir/mail
cp "$here/passwd" $dir/passwd
dovecot -c "$here/dovecot.conf"
