// Stand-in for SharePoint's Microsoft.SharePoint.Security namespace, which parts import; no
// member of it is called.
using System;

namespace Microsoft.SharePoint.Security
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SharePointPermissionAttribute : Attribute
    {
    }
}
