<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="TreeGridSample.TreeGridDefault" %>
<%@ Register Assembly="Stubs" Namespace="Syncfusion.JavaScript.Web" TagPrefix="ej" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Tree grid</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager" runat="server" EnablePageMethods="true" />
        <input type="button" id="Refresh" value="Refresh" onclick="refreshGrid()" />
        <ej:TreeGrid ID="Treegrid" runat="server" ChildMapping="Children">
            <Columns>
                <ej:TreeGridColumn Field="Name" HeaderText="Task Name" />
                <ej:TreeGridColumn Field="Id" HeaderText="Task Id" />
                <ej:TreeGridColumn Field="StartDate" HeaderText="Start Date" />
                <ej:TreeGridColumn Field="EndDate" HeaderText="End Date" />
                <ej:TreeGridColumn Field="Duration" HeaderText="Duration" />
                <ej:TreeGridColumn Field="PercentDone" HeaderText="Progress" />
                <ej:TreeGridColumn Field="Priority" HeaderText="Priority" />
                <ej:TreeGridColumn Field="Approved" HeaderText="Approved" />
            </Columns>
        </ej:TreeGrid>
        <script type="text/javascript">
            // ModifiedData returns the plan as a JSON string, which becomes the grid's data source.
            function refreshGrid() {
                PageMethods.ModifiedData(function (result) {
                    document.getElementById("<%= Treegrid.ClientID %>").dataSource(JSON.parse(result));
                });
            }
        </script>
    </form>
</body>
</html>
