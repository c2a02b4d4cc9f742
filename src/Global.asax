<%@ Application Inherits="EnumerationEditing.MvcApplication" Language="C#" %>
