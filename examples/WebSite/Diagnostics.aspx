<%@ Page Language="C#" Inherits="Nirvana.Web.UI.PageBase" %>
<html>
<head runat="server"><title>Diagnostics</title></head>
<body>
  <form id="DiagnosticsForm" runat="server">
    <nv:DiagnosticControl ID="Diagnostics" runat="server" TabButtonWidth="120px" SelectedValue="Database" Width="100%" />
  </form>
</body>
</html>
