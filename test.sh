#!/bin/bash
cd "$(dirname "$0")" && dotnet build src -v q -nologo || exit 1
agent=src/bin/Debug/net10.0/ReportingAgentForm t=$(mktemp -d) port=$((20000 + RANDOM % 9999)) pass=0 fail=0
check() { if eval "$2"; then ((pass++)); else ((fail++)); echo "FAIL: $1"; fi; }
ask() { exec 4<>/dev/tcp/127.0.0.1/$port && echo $1 >&4 && timeout 5 cat <&4; }
mkdir $t/home
$agent $port 2 7.0 $t/home $t/config $t/log 500 3 3 &
pid=$!
for i in {1..50}; do exec 3<>/dev/tcp/127.0.0.1/$port && break; sleep .2; done 2>/dev/null
check "silent client dropped" 'read -t 5 <&3; [ $? = 1 ]'
check "requests answered" '[ "$(ask a) $(ask b)" = "OCX 7.0: a OCX 7.0: b" ]'
check "ends after run limit" 'timeout 9 tail --pid=$pid -f /dev/null'
check "PID file" '[ $(cat $t/home/*.pid) = $pid ]'
check "log" 'grep -q "Port=$port" $t/log/*.log && grep -q "request is fail" $t/log/*.log'
check "too few arguments" '$agent 1 2 | grep -q "agent executing is fail."'
check "level 1 hides info" '[ -z "$($agent $port 1 7.0 $t/home c $t/log 500 0 1)" ]'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
