<%@ WebHandler Language="C#" Class="SharePointWeb.WebPropertiesHandler, SharePointWeb" %>
<%-- Stand-in for the client object model's service, read by the sp.js stand-in (WebPropertiesHandler.cs). --%>
