/*
 * Admin pages for blog entries, comments, tags, authors, uploaded files, logs and site settings,
 * each served through the static managers. Every listing action turns a 1-based page number into a
 * 0-based index and shows five records per page. GET edit and create actions hand the record and
 * lookup lists to the view. POST actions load or create the record, fill it from the form, save it
 * through its manager and redirect to page 1 of the matching list. Uploaded files are stored as
 * bytes with their MIME type, served by Image and listed for TinyMCE by ImageList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MVCBlogo.NET;
using MVCBlogo.NET.BO;
using MVCBlogo.NET.BLL;
using System.IO;
using System.Web.UI.WebControls;
using GridViewHelper.Core;
using GridViewHelper;
using System.Security.Permissions;
using Utils;

namespace myblog.Controllers
{
    public class AdminController : ApplicationController
    {
        //文章管理
        public ActionResult Index(string sort, int? page)
        {
            // Pages are 1-based in the query string. Page 3 becomes index 2, while a missing page,
            // 0 and 1 all give index 0, the first page. Every listing action below uses the same
            // conversion.
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<BlogEntry> entries = new List<BlogEntry>();

            if (sort != null)
            {
                // Pages five records at a time, passing "id" and also the sort value when the
                // request carries one. The whole list is fetched from the manager before paging.
                entries = BlogEntryManager.GetList().AsQueryable<BlogEntry>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(entries);
            }
            else
            {
                entries = BlogEntryManager.GetList().AsQueryable<BlogEntry>().ToPagedList(currentPageIndex, 5, "id");
                return View(entries);
            }
            
        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminBlogCreate()
        {
            // The author drop-down holds user names only, so the POST maps the chosen name back to
            // an author record.
            IEnumerable<string> authors = AuthorManage.GetList().Select(a => a.username);
            ViewData["username"] = new SelectList(authors);
            // The POST walks this same tag list in the same order to pair each tag with its
            // submitted checkbox value.
            ViewData["tag"] = TagManager.GetList();//显示tag
            return View();
        }

        /// <summary>
        /// ValidateInput(false) turns off request validation so the body field may carry HTML.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        [ValidateInput(false)]
        public ActionResult AdminBlogCreate(FormCollection collection)
        {
            BlogEntry blogentry = new BlogEntry();
            // update the tag list
            string[] tagarray = collection["TagCheckBox"].Split(',');
            // ti steps through the comma-split checkbox values alongside the tag list. A "true" is
            // taken to be followed by a paired "false", so it advances two; anything else advances
            // one. For tags A, B, C with A and C checked, "true,false,false,true,false" adds A (ti
            // 0→2), skips B (2→3) and adds C (3→5).
            int ti = 0;
            blogentry.tags.Clear();
            foreach (Tag t in TagManager.GetList())
            {
                if (tagarray[ti] == "true")
                {
                    // The entry gets a new Tag carrying only the id and name copied from the
                    // stored tag.
                    Tag newtag = new Tag();
                    newtag.id = t.id;
                    newtag.tagname = t.tagname;
                    blogentry.tags.Add(newtag);
                    ti += 2;
                }
                else
                {
                    ti++;
                }
            }

           // update type
            if (collection["Type"] == "blogentry")
            {
                blogentry.type = Types.blogentry;
            }
            else
            {
                blogentry.type = Types.page;
            }

            // update author
            int aid = Convert.ToInt32(AuthorManage.GetList().Where(a => a.username == collection["username"]).Select(b => b.id).SingleOrDefault());
            blogentry.author = AuthorManage.GetItem(aid);
            // Contains is a substring test on the raw value, so "true,false" from a checked box
            // counts as true.
            blogentry.allowcomments = collection["CommentCheckBox"].Contains("true");
            blogentry.markprivate = collection["PrivateCheckBox"].Contains("true");
            blogentry.body = collection["body"];
            // On creation, both the created and published times are set to the current time.
            blogentry.datecreated = DateTime.Now;
            blogentry.datepublished = DateTime.Now;


            //property according to their models
            this.UpdateModel(blogentry, collection.ToValueProvider());

            BlogEntryManager.Save(blogentry);

            // Index maps page 1 to index 0, the first page.
            return RedirectToAction("index", new { page = 1 });
        }


        [AcceptVerbs(HttpVerbs.Get), ValidateInput(false)]
        public ActionResult AdminBlogEdit(int id)
        {
            BlogEntry blogentry = BlogEntryManager.GetItem(id);
            IEnumerable<string> authors = AuthorManage.GetList().Select(a => a.username);
            ViewData["username"] = new SelectList(authors);
            ViewData["tag"] = TagManager.GetList();//显示tag
            return View(blogentry);
        }

        [AcceptVerbs(HttpVerbs.Post), ValidateInput(false)]
        public ActionResult AdminBlogEdit(int id, FormCollection collection)
        {
            // The stored entry is loaded first, so fields the form does not post keep their saved
            // values.
            BlogEntry blogentry = BlogEntryManager.GetItem(id);
            // update the tag list
            string[] tagarray = collection["TagCheckBox"].Split(',');  
            int ti = 0;
            // Tags are rebuilt entirely from the submitted checkboxes, using the same two-or-one
            // stepping as AdminBlogCreate.
            blogentry.tags.Clear();//先把数据全部去除
            foreach (Tag t in TagManager.GetList())
            {
                if (tagarray[ti] == "true")
                {
                    Tag newtag = new Tag();
                    newtag.id = t.id;
                    newtag.tagname = t.tagname;
                    blogentry.tags.Add(newtag);
                    ti += 2;
                }
                else
                {
                    ti ++;
                }
            }

            //update type
            if (collection["Type"] == "blogentry")
                blogentry.type = Types.blogentry;
            else
                blogentry.type = Types.page;

            // update author
            blogentry.author.username = collection["username"];
            blogentry.allowcomments = collection["CommentCheckBox"].Contains("true");
            blogentry.markprivate = collection["PrivateCheckBox"].Contains("true");
            blogentry.body = collection["body"];
            // Only the modified time changes here; the created and published times stay as loaded.
            blogentry.datemodified=DateTime.Now;
            //property
            this.UpdateModel(blogentry, collection.ToValueProvider());
            BlogEntryManager.Save(blogentry);
            return RedirectToAction("index", new { page = 1 });
        }

        //删除blogentry
        public ActionResult AdminBlogDelete(int id)
        {
            BlogEntry blogentry = BlogEntryManager.GetItem(id);
            // The record is loaded and then deleted. Comments, tags, authors, files and logs are
            // deleted the same way.
            BlogEntryManager.Delete(blogentry);
            return RedirectToAction("index", new{page=1});
        }

        // Comments
        public ActionResult AdminComments(string sort, int? page)
        {
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<Comment> comments = new List<Comment>();
            if (sort != null)
            {
                comments = CommentManager.GetList().AsQueryable<Comment>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(comments);
            }
            else
            {
                comments = CommentManager.GetList().AsQueryable<Comment>().ToPagedList(currentPageIndex, 5, "id");
                return View(comments);
            }

        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminCommentEdit(int id)
        {
            Comment comment = CommentManager.GetItem(id);
            return View(comment);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminCommentEdit(int id, FormCollection collection)
        {
            Comment comment = CommentManager.GetItem(id);
            // Only author and body are bound from the form; the comment's other fields keep their
            // stored values.
            this.UpdateModel(comment,new string[] {"author","body"}, collection.ToValueProvider());
            CommentManager.Save(comment);
            return RedirectToAction("AdminComments", new { page = 1 });
        }

        //删除Comment
        public ActionResult AdminCommentDelete(int id)
        {
            Comment comment = CommentManager.GetItem(id);
            CommentManager.Delete(comment);
            return RedirectToAction("AdminComments", new { page = 1 });
        }

        // Tags
        public ActionResult AdminTags(string sort, int? page)
        {
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<Tag> tags = new List<Tag>();
            if (sort != null)
            {
                tags = TagManager.GetList().AsQueryable<Tag>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(tags);
            }
            else
            {
                tags = TagManager.GetList().AsQueryable<Tag>().ToPagedList(currentPageIndex, 5, "id");
                return View(tags);
            }

        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminTagEdit(int id)
        {
            Tag tag = TagManager.GetItem(id);
            return View(tag);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminTagEdit(int id, FormCollection collection)
        {
            Tag tag = TagManager.GetItem(id);
            // Only tagname is bound, so the id stays the one loaded by GetItem.
            this.UpdateModel(tag, new string[] { "tagname"}, collection.ToValueProvider());
            TagManager.Save(tag);
            return RedirectToAction("AdminTags", new { page = 1 });
        }

        //删除tag
        public ActionResult AdminTagDelete(int id)
        {
            Tag tag = TagManager.GetItem(id);
            TagManager.Delete(tag);
            return RedirectToAction("AdminTags", new { page = 1 });
        }

        //添加tag
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminTagCreate()
        {
            return View();
        }
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminTagCreate(FormCollection collection)
        {
            Tag tag = new Tag();
            // A new Tag gets only its name from the form before being saved.
            this.UpdateModel(tag, new string[] { "tagname" }, collection.ToValueProvider());
            TagManager.Save(tag);
            return RedirectToAction("AdminTags", new { page = 1 });
        }

        //
        // Authors
        public ActionResult AdminAuthors(string sort, int? page)
        {
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<Author> authors = new List<Author>();
            if (sort != null)
            {
                authors = AuthorManage.GetList().AsQueryable<Author>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(authors);
            }
            else
            {
                authors = AuthorManage.GetList().AsQueryable<Author>().ToPagedList(currentPageIndex, 5, "id");
                return View(authors);
            }

        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminAuthorEdit(int id)
        {
            Author author = AuthorManage.GetItem(id);
            return View(author);
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminAuthorEdit(int id, FormCollection collection)
        {
            Author author = AuthorManage.GetItem(id);
            // Binds username and password directly from the form onto the stored author before
            // saving.
            this.UpdateModel(author, new string[] { "username","password" }, collection.ToValueProvider());
            AuthorManage.Save(author);
            return RedirectToAction("AdminAuthors", new { page = 1 });
        }

        //添加Author
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminAuthorCreate()
        {
            return View();
        }
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminAuthorCreate(FormCollection collection)
        {
            Author author = new Author();
            this.UpdateModel(author, new string[] { "username","password" }, collection.ToValueProvider());
            AuthorManage.Save(author);
            return RedirectToAction("AdminAuthors", new { page = 1 });
        }


        //删除author
        public ActionResult AdminAuthorDelete(int id)
        {
            Author author = AuthorManage.GetItem(id);
            AuthorManage.Delete(author);
            return RedirectToAction("AdminAuthors", new { page = 1 });
        }

        //
        // Files
        public ActionResult AdminFiles(string sort, int? page)
        {
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<MVCBlogo.NET.BO.File> files = new List<MVCBlogo.NET.BO.File>();
            if (sort != null)
            {
                files = FileManager.GetList().AsQueryable<MVCBlogo.NET.BO.File>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(files);
            }
            else
            {
                files = FileManager.GetList().AsQueryable<MVCBlogo.NET.BO.File>().ToPagedList(currentPageIndex, 5, "id");
                return View(files);
            }

        }

        //添加File
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminFileCreate()
        {
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult AdminFileCreate(HttpPostedFileBase fileToUpload)
        {
            if (fileToUpload != null)
            {
                MVCBlogo.NET.BO.File file = new MVCBlogo.NET.BO.File();
                // GetFileName keeps only the name part, dropping any directory included in the
                // posted file name.
                file.filename = System.IO.Path.GetFileName(fileToUpload.FileName);
                file.mime = fileToUpload.ContentType;
                // The buffer is sized from ContentLength and filled by a single Read call. The
                // bytes are stored together with the content type the client reported.
                byte[] fileContent = new byte[fileToUpload.ContentLength];
                fileToUpload.InputStream.Read(fileContent, 0, fileToUpload.ContentLength);
                file.filecontent = fileContent;
                FileManager.Save(file);
            }
            // When no file was posted, nothing is saved and the action still redirects to the file
            // list.
            return RedirectToAction("AdminFiles", new { page = 1 });
        }

        //删除File
        public ActionResult AdminFileDelete(int id)
        {
            MVCBlogo.NET.BO.File file = FileManager.GetItem(id);
            FileManager.Delete(file);
            return RedirectToAction("AdminFiles", new { page = 1 });
        }

        public ActionResult AdminFileShow(int id)
        {
            // The view receives only the id and the file name, not the file content.
            ViewData["id"] = id;
            MVCBlogo.NET.BO.File file = FileManager.GetItem(id);
            ViewData["name"] = file.filename;
            return View();
        }

        //显示图片
        public ActionResult Image(int id)
        {
            MVCBlogo.NET.BO.File file = FileManager.GetItem(id);
            if (file != null)
            {
                // Returns the stored bytes with the MIME type saved at upload.
                return new FileContentResult(file.filecontent, file.mime);
            }
            else
            {
                // A missing id throws an exception rather than returning a not-found result.
                throw new Exception("无法生成该图片:" + id);
            }
        }

        //
        // TinyMCE Fileupload support
        //
        public ActionResult ImageList()
        {
            JavaScriptResult js = new JavaScriptResult();
            // Builds a JavaScript array literal named tinyMCEImageList, where each item is a
            // [name, url] pair pointing at the Image action.
            string data = "var tinyMCEImageList = new Array( ";

            // When the count is zero, the file list is not fetched and only the closing item is
            // written.
            int l = FileManager.Count();
            if (l > 0)
            {
                List<MVCBlogo.NET.BO.File> files = FileManager.GetList();
                foreach (MVCBlogo.NET.BO.File file in files)
                {
                    // Names pass through JavaScriptStringEncode, so quotes and backslashes are
                    // escaped inside the literal. A file "a.png" with id 3 appends
                    // ["a.png","Image?id=3"],.
                    data += "[\"" + HttpUtility.JavaScriptStringEncode(file.filename) + "\",\"Image?id=" + file.id + "\"],";
                }
            }
            // Now add the last array without the delimiter
            data += "[\"---\",\"\"]);";
            // The closing ["---",""] item follows every comma the loop wrote. With one file, the
            // script is: var tinyMCEImageList = new Array( ["a.png","Image?id=3"],["---",""]);
            js.Script = data;
            return js;
        }


        //
        //log
        public ActionResult AdminLog(string sort, int? page)
        {
            int currentPageIndex = page ?? 0;
            if (currentPageIndex >= 1)
                currentPageIndex--;
            List<MVCBlogo.NET.BO.Log> logs = new List<MVCBlogo.NET.BO.Log>();

            if (sort != null)
            {
                // Log and LogManager are written fully qualified to pick the MVCBlogo.NET BO and
                // BLL types.
                logs = MVCBlogo.NET.BLL.LogManager.GetList().AsQueryable<MVCBlogo.NET.BO.Log>().ToPagedList(currentPageIndex, 5, "id", sort);
                return View(logs);
            }
            else
            {
                logs = MVCBlogo.NET.BLL.LogManager.GetList().AsQueryable<MVCBlogo.NET.BO.Log>().ToPagedList(currentPageIndex, 5, "id");
                return View(logs);
            }

        }

        //显示log的详细信息
        public ActionResult AdminLogShow(int id)
        {
            MVCBlogo.NET.BO.Log log = MVCBlogo.NET.BLL.LogManager.GetItem(id);
            return View(log);
        }

        //删除log
        public ActionResult AdminLogDelete(int id)
        {
            MVCBlogo.NET.BO.Log log = MVCBlogo.NET.BLL.LogManager.GetItem(id);
            MVCBlogo.NET.BLL.LogManager.Delete(log);
            return RedirectToAction("AdminLog", new { page = 1 });
        }

        //bottom navigation
        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult AdminSetupEdit()
        {
            // Current settings are copied from the static BlogSettings properties into ViewData to
            // fill the form.
            ViewData["BlogTitle"] = BlogSettings.BlogTitle;
            ViewData["BlogDescription"] = BlogSettings.BlogDescription;
            ViewData["RootPath"] = BlogSettings.RootPath;
            ViewData["RSSPageSize"] = BlogSettings.RSSPageSize;
            ViewData["MaxFileSize"] = BlogSettings.MaxFileSize;
            return View();
        }

        [AcceptVerbs(HttpVerbs.Post), ValidateInput(false)]
        public ActionResult AdminSetupEdit(FormCollection collection)
        {
            // Form keys are read exactly as written, for example "blogtilte", and must match the
            // view's field names.
            BlogSettings.BlogTitle = collection["blogtilte"];
            BlogSettings.BlogDescription = collection["blogdescription"];
            BlogSettings.RootPath = collection["rootpath"];
            // Convert.ToInt32 gives 0 for a missing field and throws on non-numeric text.
            // long.Parse throws on both missing and non-numeric values, and Save is then not
            // reached.
            BlogSettings.RSSPageSize = Convert.ToInt32(collection["rsspagesize"]);
            BlogSettings.MaxFileSize = long.Parse(collection["maxfilesize"]);
            // Save runs once, after all five values are assigned.
            BlogSettings.Save();
            return RedirectToAction("AdminSetupEdit");
        }


    }
}
