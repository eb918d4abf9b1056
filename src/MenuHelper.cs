/*
 * Renders the site map root's child nodes as an HTML list of links. The current node's item gets
 * class "selected", and titles are HTML-encoded while URLs are written unchanged.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace myblog
{
    public static class MenuHelper
    {
        public static string Menu(this HtmlHelper helper)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<ul>");
            SiteMapNodeCollection nodes = System.Web.SiteMap.RootNode.ChildNodes;
            foreach (SiteMapNode node in nodes)
            {
                if (System.Web.SiteMap.CurrentNode == node)
                    sb.AppendLine("<li class=\"selected\">");
                else
                    sb.AppendLine("<li>");
                sb.AppendFormat("<a href='{0}'>{1}</a>", node.Url, helper.Encode(node.Title));
                sb.AppendLine("</li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

    }
}
