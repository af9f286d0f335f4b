<%@ Page Language="C#" MasterPageFile="~/Site.master" Inherits="Nirvana.Web.UI.PageBase" %>
<%@ MasterType VirtualPath="~/Site.master" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) { Nirvana.Web.UI.WebControls.Extensions.DataBind(Country, "Country", true); Greeting.Value = Nirvana.Core.Globalization.GlobalizationManager.GetTranslatable(4); }
        Title = (string)GetLocalResourceObject("Title");
    }
    protected void Save_Click(object sender, EventArgs e)
    {
        Validate();
        Master.Msg.Text = IsValid ? "Saved " + Name.Value + ", " + Age.Value + ", " + Country.SelectedValue : "Please correct the fields.";
    }
</script>
<asp:Content ContentPlaceHolderID="Main" runat="server">
  <h3><%= GetLocalResourceObject("Title") %></h3>
  <table>
    <tr><td>Name</td><td><nv:TextBox ID="Name" runat="server" Required="true" Caption="Name" /></td></tr>
    <tr><td>Age</td><td><nv:IntegerTextBox ID="Age" runat="server" MinimumValue="0" MaximumValue="150" /></td></tr>
    <tr><td>E-mail</td><td><nv:EmailTextBox ID="Email" runat="server" /></td></tr>
    <tr><td>Born</td><td><nv:DateTextBox ID="Born" runat="server" /></td></tr>
    <tr><td>Country</td><td><nv:DropDownList ID="Country" runat="server" Required="true" /></td></tr>
    <tr><td>Greeting</td><td><nv:GlobalizationBox ID="Greeting" runat="server" MaxLength="50" /></td></tr>
    <tr><td>Code (read-only)</td><td><nv:TextBox ID="Code" runat="server" ReadOnly="true" Value="N-42 <b>x</b>" /></td></tr>
  </table>
  <asp:Button ID="SaveButton" runat="server" Text="<%$ Resources:SaveButton.Text %>" OnClick="Save_Click" />
</asp:Content>
