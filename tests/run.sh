#!/usr/bin/env bash
# Builds Cowscript Console and drives it under Mono as a user does, typing lines at its prompt,
# with an Xvfb of its own for the message boxes, keys and clipboard. Ends with "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build -nologo -v q src/cowscriptConsole/cowscriptConsole -o build > /dev/null || { echo "build failed"; exit 1; }
tmp=$(mktemp -d)
Xvfb -displayfd 3 -nolisten tcp 3> "$tmp/display" 2> /dev/null &
trap 'kill $(jobs -p) 2> /dev/null; rm -rf "$tmp"' EXIT
timeout 10 sh -c "until [ -s '$tmp/display' ]; do sleep 0.1; done"
export DISPLAY=:$(cat "$tmp/display")
year=$(date +%Y)
passed=0
failed=0

# check NAME STATUS: counts the test NAME, passed when STATUS is 0
check()
{
    if [ "$2" = 0 ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
# run LINE...: types the lines at the prompt; the output goes to $tmp/out
run()
{
    printf '%s\n' "$@" | timeout 20 mono build/cowscriptConsole.exe > "$tmp/out" 2>&1
}
# shows LINE...: the output is the banner, then these lines
shows()
{
    [ "$(cat "$tmp/out")" = "$(printf '%s\n' "Cowscript Console. Cowscript Version v1.7.0 used." "$@")" ]
}
has()
{
    grep -qF -- "$1" "$tmp/out"
}
# seen TEXT: waits up to ten seconds for TEXT in the output
seen()
{
    timeout 10 sh -c "until grep -qF -- '$1' '$tmp/out'; do sleep 0.1; done"
}
# box LINE: types the line and waits for the message box it opens; close: Enter closes it
box()
{
    echo "$1" >&4
    window=$(timeout 10 xdotool search --sync --onlyvisible --name '^cowscriptConsole$' | head -n 1)
    [ -n "$window" ]
}
close()
{
    xdotool key --window "$window" Return 2> /dev/null
}

run 'print v%cowversion% %year% %pcname%' exit
shows "" "Cowscript> v1.7.0 $year $(hostname)" "" "Cowscript> "; check "banner, then print with the variables" $?
run print. exit
shows "" "Cowscript> " "" "Cowscript> "; check "print. prints an empty line" $?
run "' a" "// b" "REM c" "file d" exit
shows "" "Cowscript> " "Cowscript> " "Cowscript> " "Cowscript> " "Cowscript> "; check "comments and file lines print nothing" $?
run foo exit
shows "" "Cowscript> Error at command > Unknown Command" "" "Cowscript> "; check "unknown command" $?
run waitforenter "print swallowed" "print shown" exit
shows "" "Cowscript> " "Cowscript> shown" "" "Cowscript> "; check "waitforenter swallows the next line" $?
run exit "print after"
[ $? = 0 ] && shows "" "Cowscript> "; check "exit ends with code 0" $?
run "print last"
[ $? = 0 ] && shows "" "Cowscript> last" "" "Cowscript> "; check "end of input ends with code 0" $?

echo "downloaded" > "$tmp/source"
run "download file://$tmp/source $tmp/copy" "download one" "download file://$tmp/missing $tmp/none" exit
cmp -s "$tmp/source" "$tmp/copy"; check "download copies its source" $?
has "Error at command > needed 2 Arguments but got 1. See docs for help."; check "download with one argument" $?
grep -A 1 -F "$tmp/missing" "$tmp/out" | grep -qxF "Error at command > Got Error from above"; check "download of a missing source" $?

mkfifo "$tmp/in"
timeout 60 mono build/cowscriptConsole.exe < "$tmp/in" > "$tmp/out" 2>&1 &
exec 4> "$tmp/in"
for command in msgbox errorbox infobox; do
    box "$command some text" && close && echo "print after $command" >&4 && seen "after $command"; check "$command opens a box that Enter closes" $?
done
echo "setclip clip %year%" >&4
box "msgbox hold"
[ "$(timeout 5 xclip -o -selection clipboard)" = "clip $year" ]; check "setclip fills the clipboard" $?
close
printf '%s\n' "presskeys abc" "print after presskeys" >&4
seen "after presskeys" && ! has Error; check "presskeys goes on with no error" $?
echo exit >&4
exec 4>&-

printf '%s\n' "title The title" waitforkey "xprint key %year%" exit | TERM=xterm timeout 20 script -qfec "mono build/cowscriptConsole.exe" /dev/null > "$tmp/out"
has $'\e]0;The title\a'; check "title sets the terminal title" $?
has "key $year"; check "waitforkey takes one key" $?

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
