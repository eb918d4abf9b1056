using System;
using System.Web.Mvc;
using MVCBlogo.NET.BLL;
using MVCBlogo.NET.BO;

namespace myblog.Controllers
{
    /// <summary>The base of the blog's controllers: an action that throws leaves a row in the log.</summary>
    public class ApplicationController : Controller
    {
        protected override void OnException(ExceptionContext filterContext)
        {
            LogManager.Save(new Log { datecreated = DateTime.Now, message = filterContext.Exception.ToString() });
            base.OnException(filterContext);
        }
    }
}
