/*
 * Razor extension methods that render menu state, icon links, tooltips, buttons and form inputs,
 * plus the shared number format. The menu helpers compare names from the current route data,
 * ignoring case, and return class text or nothing. The icon link helpers render an Ajax link
 * around a placeholder and then swap the placeholder for icon markup in the finished HTML. The
 * input helpers name their fields through ExpressionParseHelper, and DecimalBoxFor formats its
 * value with Price.
 */
namespace ZenmeBex.Web.Helpers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;

    using ZenmeBex.Contracts;

    public static class HtmlHelpers
    {
        /// <summary>
        /// Returns the open-menu class when any given name equals the current controller, ignoring
        /// case, and an empty string otherwise, including for an empty list; a missing controller
        /// route value makes ToString throw.
        /// </summary>
        public static string SetMenuItemClass(this HtmlHelper helper, params string[] controllerNames)
        {
            var currentController = helper.ViewContext.RouteData.Values["controller"].ToString();
            if (controllerNames.FirstOrDefault(e => string.Compare(e, currentController, true) == 0) == null)
            {
                return "";
            }
            return "kt-menu__item--open";
        }

        /// <summary>
        /// Active only when both the action and the controller match the current route, each
        /// compared without regard to case.
        /// </summary>
        public static string SetSubMenuItemClass(this HtmlHelper helper, string actionName, string controllerName)
        {
            var currentController = helper.ViewContext.RouteData.Values["controller"].ToString();
            var currentAction = helper.ViewContext.RouteData.Values["action"].ToString();
            if (!controllerName.Equals(currentController, StringComparison.OrdinalIgnoreCase)
                || !actionName.Equals(currentAction, StringComparison.OrdinalIgnoreCase))
            {
                return "";
            }
            return "kt-menu__item--active";
        }

        /// <summary>
        /// ActionLink HTML-encodes its link text, so icon markup is not passed in directly; the
        /// placeholder is rendered and then replaced. With icon "trash" the link holds &lt;i
        /// class="icon-trash icon-large"&gt;&lt;/i&gt; and has class "btn " plus css.
        /// </summary>
        public static IHtmlString AwesomeActionLink(this AjaxHelper helper, string icon, string actionName, string controller,
            object routeValues, AjaxOptions ajaxOptions, string css)
        {
            return new MvcHtmlString(helper.ActionLink("[replaceme]", actionName, controller, routeValues, ajaxOptions, new { @class = string.Format("btn {0}", css) })
                .ToHtmlString()
                .Replace("[replaceme]", string.Format("<i class=\"icon-{0} icon-large\"></i>", icon)));
        }

        /// <summary>
        /// Links to actionName on the current controller and uses the la- icon classes, so icon
        /// "edit" yields &lt;i class="la-edit la"&gt;&lt;/i&gt;.
        /// </summary>
        public static IHtmlString AwesomeActionLink(this AjaxHelper helper, string icon, string actionName, object routeValues, AjaxOptions ajaxOptions, string css)
        {
            return new MvcHtmlString(helper.ActionLink("[replaceme]", actionName, routeValues, ajaxOptions, new { @class = string.Format("btn {0}", css) })
                .ToHtmlString()
                .Replace("[replaceme]", string.Format("<i class=\"la-{0} la\"></i>", icon)));
        }
        public static IHtmlString AwesomeActionLink(this AjaxHelper helper, string icon, string actionName, object routeValues, AjaxOptions ajaxOptions, string css, string title)
        {
            return new MvcHtmlString(helper.ActionLink("[replaceme]", actionName, routeValues, ajaxOptions, new { @class = string.Format("btn {0}", css), title = title })
                .ToHtmlString()
                .Replace("[replaceme]", string.Format("<i class=\"la-{0} la\"></i>", icon)));
        }

        /// <summary>
        /// Default styling: the link ends up with class "btn btn-danger btn-icon".
        /// </summary>
        public static IHtmlString AwesomeActionLink(this AjaxHelper helper, string icon, string actionName,
            object routeValues, AjaxOptions ajaxOptions)
        {
            return AwesomeActionLink(helper, icon, actionName, routeValues, ajaxOptions, "btn-danger btn-icon");
        }

        /// <summary>
        /// The label is part of the link text and is therefore encoded; only the placeholder before
        /// it becomes the icon, and no button class is added.
        /// </summary>
        public static IHtmlString AwesomeActionLinkWithLabel(this AjaxHelper helper, string icon, string label, string actionName, object routeValues, AjaxOptions ajaxOptions)
        {
            return new MvcHtmlString(helper.ActionLink(
                string.Format("[replaceme] {0}", label), actionName, routeValues, ajaxOptions)
                             .ToHtmlString()
                             .Replace("[replaceme]", string.Format("<i class=\"icon-{0}\"></i>", icon)));
        }

        /// <summary>
        /// Renders a question-mark icon inside a link that holds the tooltip text and always opens
        /// the same fixed help page in a new window.
        /// </summary>
        public static IHtmlString Tooltip(this HtmlHelper helper, string tooltip)
        {
            var tag = new TagBuilder("a")
            {
                Attributes =
                    {
                        { "rel", "tooltip" },
                        { "data-original-title", tooltip },
                        { "href", new UrlHelper(helper.ViewContext.RequestContext).Content("~/Content/help/SystemScanparameters.html") },
                        { "target", "_blank" }
                    }
            };

            var icon = new TagBuilder("i");
            icon.AddCssClass("icon-question-sign");

            tag.InnerHtml = icon.ToString(TagRenderMode.Normal);
            return MvcHtmlString.Create(tag.ToString(TagRenderMode.Normal));
        }

        /// <summary>
        /// Returns empty HTML when isOk is true; otherwise a warning icon that carries the tooltip
        /// text.
        /// </summary>
        public static IHtmlString Warning(this HtmlHelper helper, bool isOk, string tooltip)
        {
            var innerContent = MvcHtmlString.Empty;
            if (!isOk)
            {
                var tag = new TagBuilder("i")
                    {
                        Attributes =
                            {
                                { "data-type",  "tooltip" },
                                { "data-original-title", tooltip }
                            }
                    };
                tag.AddCssClass("icon-warning-sign");

                innerContent = MvcHtmlString.Create(tag.ToString(TagRenderMode.Normal));
            }

            return innerContent;
        }

        /// <summary>
        /// Returns the raw attribute text class=selected for the current controller, meant to be
        /// written inside a tag, or an empty string for any other.
        /// </summary>
        public static string MfpMenuCss(this HtmlHelper helper, string controllerName)
        {
            var currentController = helper.ViewContext.RouteData.Values["controller"].ToString();
            if (!controllerName.Equals(currentController, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            return "class=selected";
        }

        public static string MfpMenuIcon(this HtmlHelper helper, string controllerName)
        {
            var currentController = helper.ViewContext.RouteData.Values["controller"].ToString();
            if (!controllerName.Equals(currentController, StringComparison.OrdinalIgnoreCase))
            {
                return string.Empty;
            }
            return "_inv";
        }

        public static IHtmlString Button(this HtmlHelper helper, bool enable, bool active, string id, string onclick, string label)
        {
            var tag = new TagBuilder("div");
            tag.Attributes.Add("id", id);
            if (enable)
            {
                tag.Attributes.Add("onclick", onclick);
            }
            // Three states: enabled and active gives class action-active, enabled and inactive
            // action-unactive, and disabled action-disabled with no onclick handler.
            var state = enable ? (active ? "active" : "unactive") : "disabled";
            var cls = string.Format("action action-{0}", state);
            tag.AddCssClass(cls);

            var labelTag = new TagBuilder("span");
            labelTag.AddCssClass("label");
            labelTag.SetInnerText(label);

            tag.InnerHtml = labelTag.ToString(TagRenderMode.Normal);
            return MvcHtmlString.Create(tag.ToString(TagRenderMode.Normal));
        }

        /// <summary>
        /// Renders a bare checkbox whose value attribute is True or False from the model, and whose
        /// id is the property path with dots turned into underscores. Its onclick flips that value
        /// on each click unless the element's readonly property is set, in which case it returns
        /// false and the click is cancelled.
        /// </summary>
        public static IHtmlString IntelligentCheckBoxFor<TModel>(this HtmlHelper<TModel> helper, Expression<Func<TModel, bool>> property)
        {
            var value = (bool)ModelMetadata.FromLambdaExpression(property, helper.ViewData).Model;

            var tag = new TagBuilder("input");
            tag.Attributes.Add("type", "checkbox");
            var name = ExpressionParseHelper.GetPropertyPath(property);
            tag.Attributes.Add("name", name);
            tag.Attributes.Add("id", name.Replace('.', '_'));
            tag.Attributes.Add("value", value.ToString());
            tag.Attributes.Add("onclick", "if (!$(this).prop('readonly')) { $(this).attr('value', ($(this).val() == 'True' ? 'False' : 'True')); } else return false;");
            if (value)
            {
                tag.Attributes.Add("checked", "checked");
            }
            return MvcHtmlString.Create(tag.ToString(TagRenderMode.SelfClosing));
        }

        /// <summary>
        /// Evaluates the expression against the model passed in, not ViewData, compiling it on
        /// every call; null becomes zero before Price formats it.
        /// </summary>
        public static MvcHtmlString DecimalBoxFor<TEntity>(this HtmlHelper helper, TEntity model,
            Expression<Func<TEntity, decimal?>> property, object htmlAttributes)
        {
            var v = property.Compile().Invoke(model);
            var value = v.HasValue ? v.Value : decimal.Zero;
            var format = Price(helper, value);
            var name = ExpressionParseHelper.GetPropertyPath(property);
            return System.Web.Mvc.Html.InputExtensions.TextBox(helper, name, format, htmlAttributes);
        }

        public static string Price(this HtmlHelper helper, decimal price)
        {
            // The N format takes its digit count from the skin configuration and its separators
            // from the current culture, so 1234.5 with two places gives 1,234.50 under en-US.
            var format = string.Format("N{0}", StaticHolder.Configuration.Skin.DecimalPlaces);
            return price.ToString(format);
        }

        /// <summary>
        /// Emits the statement var name = 'text'; with the text escaped for a single-quoted
        /// JavaScript literal; the variable name is written as given.
        /// </summary>
        public static IHtmlString JavascriptTranslation(this HtmlHelper helper, string variable, string text)
        {
            return helper.Raw(string.Format("var {0} = '{1}';", variable, HttpUtility.JavaScriptStringEncode(text)));
        }

        /// <summary>
        /// Emits one name: 'text', member of an object literal; the trailing comma means the caller
        /// supplies the surrounding braces.
        /// </summary>
        public static IHtmlString JsonTranslation(this HtmlHelper helper, string variable, string text)
        {
            return helper.Raw(string.Format("{0}: '{1}',", variable, HttpUtility.JavaScriptStringEncode(text)));
        }
    }

    public static class ExpressionParseHelper
    {
        /// <summary>
        /// Matches the printed lambda: everything up to the first dot is the parameter, and the
        /// group captures what follows up to any parenthesis. For m =&gt; m.Settings.Enabled it
        /// returns Settings.Enabled; with no match the result is an empty string.
        /// </summary>
        public static string GetPropertyPath<TEntity, TProperty>(Expression<Func<TEntity, TProperty>> property)
        {
            var expressionHack = System.Text.RegularExpressions.Regex.Match(property.ToString(), @"^[^\.]+\.([^\(\)]+).*$");
            return expressionHack.Groups[1].Value;
        }
    }
}
