<%@ WebService Language="C#" Class="SharePointWeb.SearchService, SharePointWeb" %>
