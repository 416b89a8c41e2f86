#!/usr/bin/env bash
# Stand-in for db\dbTool.bat, the product's key DB tool, which is not in this repository.
# The settings screen runs it through the command processor for File > Import / Export:
#   -exp FILE   writes a copy of db/keyManageServer.db to FILE
#   -imp FILE   adds or replaces the nasManage rows of FILE (a db written by -exp) in
#               db/keyManageServer.db
db="$(dirname "$0")/keyManageServer.db"
file="${2//\'/\'\'}"
case "$1" in
-exp)
    rm -f "$2"
    sqlite3 "$db" ".parameter set @file '$file'" "VACUUM INTO @file" ;;
-imp)
    [ -f "$2" ] || { echo "no such file: $2" >&2; exit 1; }
    sqlite3 "$db" ".parameter set @file '$file'" "ATTACH @file AS src" \
        "INSERT OR REPLACE INTO main.nasManage SELECT * FROM src.nasManage" ;;
*)
    echo "usage: dbTool.bat -imp FILE | -exp FILE" >&2
    exit 1 ;;
esac
