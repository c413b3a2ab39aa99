#!/bin/sh
# Run after each premises download with: "premises" "premises folder" yyyyMMdd yyyyMMdd. Add the commands here.
exit 0
