# Removes the shortcuts, the autostart value and this script's folder.
$ErrorActionPreference = 'SilentlyContinue'
$name = '办好事'
# Waits until Uninstaller.exe has exited, then leaves its folder so that it can be deleted.
Start-Sleep 2
Set-Location ([IO.Path]::GetTempPath())
foreach ($folder in 'Desktop', 'Programs') {
    Remove-Item (Join-Path ([Environment]::GetFolderPath($folder)) "$name.lnk")
}
Remove-ItemProperty 'HKCU:\Software\Microsoft\Windows\CurrentVersion\Run' $name
Remove-Item $PSScriptRoot -Recurse -Force
