// Stand-in for the tree grid control, which is a renderer and is not rebuilt here: it writes the
// bound records as JSON and a small script that draws them as an indented table.
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Syncfusion.JavaScript.Web
{
    [ParseChildren(true)]
    public class TreeGrid : Control
    {
        private string data;

        public object DataSource { get; set; }

        /// <summary>The record property that holds a record's children.</summary>
        public string ChildMapping { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<TreeGridColumn> Columns { get; } = new List<TreeGridColumn>();

        public override void DataBind()
        {
            base.DataBind();
            data = new JavaScriptSerializer().Serialize(DataSource);
        }

        /// <summary>
        /// The element with the control's id gets a dataSource(records) function, which draws the
        /// given records in place of the bound ones.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            var serializer = new JavaScriptSerializer();
            writer.Write("<div id=\"" + ClientID + "\"></div>\n");
            writer.Write("<script type=\"application/json\" id=\"" + ClientID + "_data\">" + (data ?? "[]") + "</script>\n");
            writer.Write("<script type=\"text/javascript\">\n(function (el, columns, childMapping) {\n");
            writer.Write(@"    function draw(records) {
        var table = document.createElement(""table""), header = table.createTHead().insertRow(), body = table.createTBody();
        columns.forEach(function (column) {
            var cell = document.createElement(""th"");
            cell.textContent = column.HeaderText;
            header.appendChild(cell);
        });
        (function addRows(records, depth) {
            (records || []).forEach(function (record) {
                var row = body.insertRow();
                columns.forEach(function (column, index) {
                    var cell = row.insertCell(), value = record[column.Field];
                    cell.textContent = value == null ? """" : value;
                    if (index == 0) cell.style.paddingLeft = (depth * 20 + 2) + ""px"";
                });
                addRows(record[childMapping], depth + 1);
            });
        })(records, 0);
        el.innerHTML = """";
        el.appendChild(table);
    }
    el.dataSource = draw;
    draw(JSON.parse(document.getElementById(el.id + ""_data"").textContent));
");
            writer.Write("})(document.getElementById(\"" + ClientID + "\"), " + serializer.Serialize(Columns) + ", " + serializer.Serialize(ChildMapping) + ");\n</script>\n");
        }
    }

    public class TreeGridColumn
    {
        public string Field { get; set; }

        public string HeaderText { get; set; }
    }
}
