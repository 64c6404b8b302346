# Stand-in for SharePoint's PowerShell snap-in: dot-source it to load the project's assemblies
# from bin/ and register their SharePoint cmdlets (SPCmdlet types, internal as SharePoint's are)
# in this session.
param([string]$Bin = (Join-Path $PSScriptRoot '..' 'bin'))
$flags = [Reflection.BindingFlags]'NonPublic,Instance'
$spCmdlet = [Reflection.Assembly]::LoadFrom((Join-Path $Bin 'Microsoft.SharePoint.PowerShell.dll')).GetType('Microsoft.SharePoint.PowerShell.SPCmdlet')
$internal = $ExecutionContext.SessionState.GetType().GetProperty('Internal', $flags).GetValue($ExecutionContext.SessionState)
$add = $internal.GetType().GetMethod('AddSessionStateEntry', $flags, $null, [type[]]@([Management.Automation.Runspaces.SessionStateCmdletEntry]), $null)
foreach ($file in Get-ChildItem $Bin -Filter 'ObbeNor.*.dll') {
    try { $types = [Reflection.Assembly]::LoadFrom($file.FullName).GetTypes() }
    catch [Reflection.ReflectionTypeLoadException] { $types = $_.Exception.Types | Where-Object { $_ } }
    foreach ($type in $types | Where-Object { $_.IsSubclassOf($spCmdlet) }) {
        $cmdlet = [Attribute]::GetCustomAttribute($type, [Management.Automation.CmdletAttribute])
        $add.Invoke($internal, @([Management.Automation.Runspaces.SessionStateCmdletEntry]::new("$($cmdlet.VerbName)-$($cmdlet.NounName)", $type, $null))) | Out-Null
    }
}
