#!/usr/bin/env bash
# Stand-in for the scales: links COM1 and COM2 in the folder given (the program's working directory,
# where Mono looks for a port's name) to pseudo-terminals; a reading written to COM1.in or COM2.in,
# e.g. printf '12.5\r' > COM1.in, arrives on the port. Runs until stopped.
# Jaltavo opens them with stubs/modemlines.so in LD_PRELOAD.
set -u
cd "${1:-.}"
trap 'kill $(jobs -p)' EXIT
for n in 1 2; do
  socat pty,raw,echo=0,link=COM$n,ignoreeof pty,raw,echo=0,link=COM$n.in,ignoreeof &
done
wait
