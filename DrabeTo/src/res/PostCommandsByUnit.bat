#!/bin/sh
# Run after each unit download with: "unit" "unit folder" yyyyMMdd yyyyMMdd. Add the commands here.
exit 0
