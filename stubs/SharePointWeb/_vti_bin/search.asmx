<%@ WebService Language="C#" Class="SharePointWeb.SearchService, SharePointWeb" %>
<%-- Stand-in for SharePoint Server's search web service (SearchService.cs). --%>
