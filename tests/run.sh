#!/bin/bash
# Runs the built Uninstaller.exe as a user does, answering its dialogs with xdotool under Xvfb.
cd "$(dirname "$0")/.." && dotnet build -v q || exit 1
export DISPLAY=:57; Xvfb $DISPLAY & trap "kill $!" EXIT; sleep 1
pass=0 fail=0
ok() { eval "$1" && ((++pass)) || { ((++fail)); echo "FAIL line ${BASH_LINENO[0]}: $1"; }; }
# Waits for a dialog and focuses it; $B holds the names of the windows shown, its buttons among them.
dialog() { B=$(timeout 30 xdotool search --sync --onlyvisible --name . getwindowname %@ windowfocus %1); }
# Starts the exe in a new install folder whose name has a space, with the files in $1 beside it.
run() {
  T=$(mktemp -d); D="$T/install dir"; mkdir -p "$D" $T/Desktop; touch $T/Desktop/办好事.lnk
  cp bin/Debug/net48/Uninstaller.exe $1 "$D"; HOME=$T mono "$D/Uninstaller.exe" & P=$!; dialog
}
press() { xdotool key $1; sleep 2; }
error_box='[[ $B == *OK* && $B != *Yes* ]]' exited='! kill -0 $P 2>/dev/null'

run
ok "$error_box"; press Return; ok "$exited"; ok '[ -f "$D/Uninstaller.exe" ]'
run src/uninstall.ps1
ok '[[ $B == *No* ]]'; press Return; ok "$exited"; ok '[ -f "$D/uninstall.ps1" ]'
run src/uninstall.ps1
press y; dialog; ok "$error_box"; press Return; ok "$exited"; ok '[ -f "$D/uninstall.ps1" ]'
PATH=$PWD/stubs:$HOME/.dotnet/tools:$PATH; run src/uninstall.ps1
press y; ok "$exited"; for i in {1..30}; do [ -e "$D" ] && sleep 1; done
ok '[ ! -e "$D" ] && [ ! -e $T/Desktop/办好事.lnk ]'
echo "$pass passed, $fail failed"; [ $fail = 0 ]
