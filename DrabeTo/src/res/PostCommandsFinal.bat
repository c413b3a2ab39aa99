#!/bin/sh
# Run once at the end of a download round. Add the commands here.
exit 0
