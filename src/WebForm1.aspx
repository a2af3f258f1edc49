<%@ Page Language="C#" CodeBehind="WebForm1.aspx.cs" Inherits="RportsApplication.WebForm1" %>
<%@ Register Assembly="CrystalDecisions.Web" Namespace="CrystalDecisions.Web" TagPrefix="CR" %>
<!DOCTYPE html>
<form id="form1" runat="server">
    <CR:CrystalReportViewer ID="CrystalReportViewer1" runat="server" />
</form>
