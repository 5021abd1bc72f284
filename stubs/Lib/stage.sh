#!/bin/sh
# Stand-in for the check stage programs (Lib\*.exe in cSCT.cBL). The real stages are separate
# programs of the product and are not in this repository; each of the 19 names links here.
# It prints its name and arguments, and exits 0 when the file after -projectpath exists, 1 otherwise.
echo "$(basename "$0") $*"
while [ $# -gt 0 ]; do
    if [ "$1" = "-projectpath" ]; then
        [ -f "$2" ]
        exit $?
    fi
    shift
done
exit 1
