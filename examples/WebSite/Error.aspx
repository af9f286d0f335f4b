<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="Nirvana.Web.UI.PageBase" %>
<asp:Content ContentPlaceHolderID="Main" runat="server">
  <h3>Error</h3>
  <p>The request could not be handled; the error has been logged.</p>
</asp:Content>
