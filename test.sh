#!/usr/bin/env bash
# Builds NetDepends, runs NetDepends.exe under mono as a user would, and checks what it prints.
cd "$(dirname "$0")"
dotnet build -nologo -v q src/NetDepends/NetDepends || exit 1
exe=src/NetDepends/NetDepends/bin/Debug/net48/NetDepends.exe
key="Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
usage="usage: NetDepends <file>"
pass=0 fail=0
check() {
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: got '$2'"; fi
}
check "no argument" "$(mono $exe)" "$usage"
check "two arguments" "$(mono $exe a b)" "$usage"
check "file path" "$(mono $exe $exe)" "NetDepends, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null
mscorlib, $key"
out=$(mono $exe "System.Xml, $key")
check "display name exit status" $? 0
check "display name first" "$(head -1 <<<"$out")" "System.Xml, $key"
check "System listed" "$(grep -cx "System, $key" <<<"$out")" 1
check "no name twice" "$(sort <<<"$out" | uniq -d)" ""
check "missing name" "$(mono $exe No.Such.Assembly | sed 1d)" No.Such.Assembly
check "not an assembly" "$(mono $exe README.md | sed 1d)" README.md
echo "$pass passed, $fail failed"
[ $fail = 0 ]
