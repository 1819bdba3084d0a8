#!/bin/sh
# Builds the ioctl shim (ptyshim.c) into stubs/gauge/bin/ptyshim.so (git-ignored), for LD_PRELOAD into mono.
cd "$(dirname "$0")" && mkdir -p bin && gcc -shared -fPIC -O2 -Wall -o bin/ptyshim.so ptyshim.c -ldl
