#!/usr/bin/env bash
# Builds the whole suite into the install folder out/ and runs all the tests.
#   bash build.sh            build, lay out out/, run the tests
#   bash build.sh --no-test  build and lay out out/ only
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD

dotnet build KeyManage.slnx -nologo -v q -clp:NoSummary

# The folders that the programs read and write below their ApplicationBase.
mkdir -p out/conf out/key out/logs out/ssl out/openssl out/db
install -m 755 stubs/openssl.exe out/openssl/openssl.exe
install -m 755 stubs/dbTool.bat out/db/dbTool.bat
cc -O2 -o out/TaskApplication.exe stubs/TaskApplication/TaskApplication.c
cp out/TaskApplication.exe tests/bin/
# The settings screen is started as "out/SettingForm out/SettingForm.exe": Mono names a process
# after its launcher, and the uninstaller ends the settings screen by the name SettingForm.
cp "$(readlink -f "$(command -v mono)")" out/SettingForm
# An existing database is kept.
[ -f out/db/keyManageServer.db ] || sqlite3 out/db/keyManageServer.db < out/db/nasManage.sql
# A self-signed certificate with an empty password, in the PKCS#12 form that Mono reads.
if [ ! -f out/ssl/server.pfx ]; then
    tmp=$(mktemp -d)
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
        -keyout "$tmp/key.pem" -out "$tmp/cert.pem" 2>/dev/null
    openssl pkcs12 -export -legacy -in "$tmp/cert.pem" -inkey "$tmp/key.pem" -out out/ssl/server.pfx -passout pass:
    rm -rf "$tmp"
fi

[ "${1:-}" = "--no-test" ] && exit 0

export MONO_IOMAP=all ComSpec="$root/stubs/cmd"
cd tests/bin
xvfb-run -a mono xunit.console.exe Tests.dll -noappdomain
