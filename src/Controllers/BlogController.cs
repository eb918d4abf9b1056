/*
 * Serves the blog's public pages: paged entry lists, a tag cloud, single entries and comment
 * posting. List actions clamp the requested page and put it, with any filter values, in ViewData.
 * They then fetch pageSize entries at offset (page - 1) * pageSize. The tag cloud reads the used
 * tags twice: once for the min and max usage counts, and once to build links sized by
 * GetSizeByCount. Viewing an entry and posting a comment share the BlogEntry action name, split by
 * HTTP verb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using MVCBlogo.NET.BLL;
using MVCBlogo.NET.BO;

namespace myblog.Controllers
{
    public class BlogController : ApplicationController
    {
        int pageSize = 3;
        public ViewResult Index(int page)
        {
            // Steps back only one page when the offset reaches the entry count: with 7 entries,
            // page 4 (offset 9) becomes 3. Anything below 1 is then clamped to 1.
            if ((page - 1) * pageSize >= BlogEntryManager.Count(0, 1))
                page--;
            page = page < 1 ? 1 : page;
            ViewData["page"] = page;
            ViewData["Title"] = Utils.BlogSettings.BlogTitle;
            List<BlogEntry> _entries = BlogEntryManager.GetList((page - 1) * pageSize, pageSize);
            return View(_entries);
        }

        public ViewResult BlogArticles(int page) 
        {
            // Uses > rather than >=, so an offset equal to the count is kept: with 6 entries, page
            // 3 has offset 6 and stays.
            if ((page - 1) * pageSize > BlogEntryManager.CountType(Types.BlogType, 0, 1))
                page--;
            page = page < 1 ? 1 : page;        
            ViewData["page"] = page;
            List<BlogEntry> _entries = BlogEntryManager.GetListType(Types.BlogType, (page - 1) * pageSize, pageSize);
            return View(_entries);
        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ViewResult BlogByMonth(int year, int month, int page)
        {
            if ((page - 1) * pageSize > BlogEntryManager.CountType(Types.BlogType, 0, 1))
                page--;
            page = page < 1 ? 1 : page;
            ViewData["Page"] = page;
            ViewData["Year"] = year;
            ViewData["Month"] = month;
            List<BlogEntry> _entries = BlogEntryManager.GetListMonth(year, month, (page - 1) * pageSize, pageSize);
            return View(_entries);
        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ViewResult BlogByTag(int id, int page)
        {
            if ((page - 1) * pageSize > BlogEntryManager.CountType(Types.BlogType, 0, 1))
                page--;
            page = page < 1 ? 1 : page;
            ViewData["TagName"] = TagManager.GetItem(id).tagname.ToString();
            ViewData["TagId"] = id;
            ViewData["Page"] = page;
            List<BlogEntry> _entries = BlogEntryManager.GetListTag(id, (page - 1) * pageSize, pageSize);
            return View(_entries);
        }

        public ViewResult TagClond()
        {
            int count = 0;
            int min = 0;
            int max = 0;
            const int maxStyle = 6;
            int i = 0;
            // The first pass seeds min from the first tag's count, then tracks the smallest and
            // largest usage counts. An empty list leaves both at 0 and the cloud empty.
            List<Tag> _tag = TagManager.GetListUsedTags(0, 1);
            foreach (Tag t in _tag)
            {
                count = TagManager.CountByTag(t.id);
                max = count > max ? count : max;

                if (i == 0)
                {
                    min = count;
                }
                else
                {
                    min = count < min ? count : min;
                }
                i++;
            }
            string _cloud = "";
            foreach (Tag t in _tag)
            {
                count = TagManager.CountByTag(t.id);
                // Each tag links to its BlogByTag page with a tagN style class chosen by weight,
                // and the name is HTML-encoded because it is spliced into markup.
                _cloud = _cloud + "<a href =\"/Blog/BlogByTag/" + t.id.ToString() + "\" class=\"tag" + GetSizeByCount(count, min, max, maxStyle).ToString() + "\">" + HttpUtility.HtmlEncode(t.tagname) + "</a>&nbsp;";
            }
            ViewData["StrClound"] = _cloud;
            return View();
        }

        /// <summary>
        /// Maps counts linearly onto classes 1..maxStyle: with min 1, max 5 and maxStyle 6 the
        /// result is 1.25*count - 0.25, so count 1 gives 1 and count 5 gives 6. Equal min and max
        /// give the midpoint, 3.
        /// </summary>
        protected int GetSizeByCount(int count, int min, int max, int maxStyle)
        {
            if (max - min == 0)
            {
                return Convert.ToInt32(Math.Round(Convert.ToDecimal(maxStyle) / 2));
            }
            else
            {
                return Convert.ToInt32(Math.Round((maxStyle - 1) / Convert.ToDecimal(max - min) * count + (max - maxStyle * min) / Convert.ToDecimal(max - min)));
            }
        }

        public ActionResult BlogEntry(int id)
        {
            BlogEntry _entry = BlogEntryManager.GetItem(id);
            // A missing entry redirects to entry 1, and if entry 1 is itself missing it returns
            // 404 rather than redirecting forever.
            if (_entry == null)
                return id == 1 ? (ActionResult)HttpNotFound() : RedirectToAction("BlogEntry", new { id = 1 });

            return View(_entry);
        }

        /// <summary>
        /// Shares the BlogEntry name so that POSTs to that action land here, while GETs reach
        /// BlogEntry(int).
        /// </summary>
        [ActionName("BlogEntry")]
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AddComment(int id, string commentAuthor, string commentText)
        {
            Comment _comment = new Comment { blog_id = id, author = commentAuthor, body = commentText, datecreated = DateTime.Now };
            try
            {
                if (string.IsNullOrWhiteSpace(commentAuthor))
                    ViewData.ModelState.AddModelError("commentAuthor", "评论者不能为空");
                if (string.IsNullOrWhiteSpace(commentText))
                    ViewData.ModelState.AddModelError("commentText", "评论的内容不能为空");

                // Validation failures are signalled by throwing, so the catch re-renders the entry
                // with the ModelState errors instead of saving.
                if (!ViewData.ModelState.IsValid)
                    throw new InvalidOperationException();
                CommentManager.Save(_comment);
                // Redirecting after a successful save means a browser refresh repeats a GET, not
                // the comment post.
                return RedirectToAction("BlogEntry");
            }
            catch (InvalidOperationException)
            {
                return View(BlogEntryManager.GetItem(id));
            }
        }

    }
}
