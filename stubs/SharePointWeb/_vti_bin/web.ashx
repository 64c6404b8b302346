<%@ WebHandler Language="C#" Class="SharePointWeb.WebPropertiesHandler, SharePointWeb" %>
