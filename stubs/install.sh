#!/usr/bin/env bash
# Installs, as root on a new Debian machine, what the programs and their tests need: Mono, Xvfb,
# the plan's ODBC driver stand-in with the sample plan, and the printer stand-in (CUPS with
# cups-pdf as the default printer "PDF").
set -e
here=$(cd "$(dirname "$0")" && pwd)
apt-get update -qq
DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth gcc unixodbc unixodbc-dev \
  libsqliteodbc sqlite3 cups printer-driver-cups-pdf poppler-utils >/dev/null

# ODBC driver stand-in, registered under both driver names
odbc=/usr/lib/$(gcc -print-multiarch)/odbc
gcc -shared -fPIC -O2 -o /usr/local/lib/libplanodbc.so "$here/odbc/planodbc.c" \
  -Wl,--no-as-needed,-rpath,"$odbc" "$odbc/libsqlite3odbc.so"
for version in 10 11; do
  printf '[ArchiCAD Plan ODBC Driver v%s.0.0]\nDriver=/usr/local/lib/libplanodbc.so\n' $version |
    odbcinst -i -d -r >/dev/null
done
rm -f "$here/odbc/sample.pla"
sqlite3 "$here/odbc/sample.pla" < "$here/odbc/plan.sql"

# Printer stand-in
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd -E
lpadmin -d PDF

# Mono's file dialogs open at the desktop folder and stop on a message when it is not there
mkdir -p "$HOME/Desktop"
