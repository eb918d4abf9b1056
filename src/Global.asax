<%@ Application Inherits="myblog.MvcApplication" Language="C#" %>
