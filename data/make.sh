#!/bin/bash
# Makes the data folder this machine runs on: each database of data/db/<file>/ as an SQLite file
# under its original file name, the ODBC driver entries, and the registry values that point the
# programs at the folder. Usage: bash data/make.sh [folder]   (default: out/data)
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
out=$(mkdir -p "${1:-$root/out/data}" && cd "${1:-$root/out/data}" && pwd)
cd "$root"
mkdir -p "$out/Kernel/Data" "$out/Shared/Help"
for db in "$root"/data/db/*/; do
  file="$out/Kernel/Data/$(basename "$db")"
  rm -f "$file"
  cat "$db"*.sql | sqlite3 "$file"
done
driver=$(ls /usr/lib/*/odbc/libsqlite3odbc.so | head -n 1)
printf '[SQLite3]\nDriver=%s\n\n[Microsoft Access Driver (*.mdb)]\nDriver=%s\n' "$driver" "$driver" > "$out/odbcinst.ini"
: > "$out/odbc.ini"
key="$out/registry/LocalMachine/software/autodesk/renredex/2015/environment"
mkdir -p "$key"
cat > "$key/values.xml" <<XML
<values>
<value name="RenreDexDataPath" type="string">$out</value>
<value name="InstalledLanguageID" type="int">1033</value>
<value name="RenreDexAddPath" type="string"></value>
</values>
XML
