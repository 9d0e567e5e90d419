#!/bin/sh
# Stand-in for the companion program that the Launch menu starts: writes its arguments and its
# working folder to launched.txt in that folder, then keeps running for ten seconds.
printf 'arguments: %s\nfolder: %s\n' "$*" "$(pwd)" > launched.txt
sleep 10
