/*
 * Renders the settings form for one directory source held in an AdConfig model as an HTML
 * fragment. Every field name is keyed by Model.Source as AdConfig[key].Property, so several
 * fragments can sit in one form and post back as a keyed collection. The left column holds type,
 * credentials, an authorize button, domain, directories, department and card attributes and, for
 * some entries, a remove button. The right column holds advanced fields rendered disabled.
 * Model.Type decides which rows start hidden, and one shared flag, first, drives the add/remove
 * button layout of both the directory and the group lists.
 */
namespace ASP
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using ZenmeBex.Contracts.Configuration;
    using ZenmeBex.Contracts.Enums;
    
    /// <summary>
    /// The virtual path attribute binds this class to ~/Views/Shared/AdConfig.cshtml, so a view
    /// lookup for that path lands here. The base type fixes Model as AdConfig, which is the only
    /// input every expression below reads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [global::System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/AdConfig.cshtml")]
    public class _Views_Shared_AdConfig_cshtml : i18n.I18NWebViewPage<ZenmeBex.Contracts.Configuration.AdConfig>
    {
        /// <summary>
        /// The constructor does nothing; all output comes from Execute.
        /// </summary>
        public _Views_Shared_AdConfig_cshtml()
        {
        }
        /// <summary>
        /// Writes the fragment strictly top to bottom: each Write or WriteLiteral appends to the
        /// response, so moving a block moves it in the page. Model must be non-null, since
        /// Model.Type is read before anything is written and a null Model throws there.
        /// </summary>
        public override void Execute()
        {
            
            
            #line 1 "..\..\Views\Shared\AdConfig.cshtml"
  
    // These three texts come from __ and are computed once. Each becomes the title attribute of an
    // info icon, next to the department, card and PIN labels respectively.
    string adDept = __("You can specify attribute where department is stored. Name of organization unit will be used if attribute is empty.");
    string adCard = __("You can specify attribute where card number is stored. If attribute is empty no card will be added.");
    string adPin = __("You can specify attribute where PIN is stored. If attribute is empty no PIN will be added.");
    // Shared across both list blocks. It is true while the next row written is the first of its
    // list; the directory loop clears it, and the group block sets it again before its own loop.
    bool first = true;
    // Equals "hidden" only for LdapType.Oauth2 and is empty otherwise. It is appended to the class
    // of every ghide row, so those rows start hidden for OAuth entries; the gshow row uses the
    // opposite test inline.
    string typeVisible = Model.Type == LdapType.Oauth2 ? "hidden" : "";

            
            #line default
            #line hidden
// ASP.NET MVC's default model binder reads every AdConfig.index value as a key and then binds
// AdConfig[key].* fields. This lets entries use non-sequential keys: with Source rendering as
// Ldap0, the fields below are named AdConfig[Ldap0].Type, AdConfig[Ldap0].Domain and so on.
WriteLiteral("\r\n\r\n<input type=\"hidden\" name=\"AdConfig.index\" autocomplete=\"off\"");

// In each WriteAttribute value tuple, the trailing false marks a runtime value that is
// HTML-encoded when written, while true marks fixed text written as is.
WriteAttribute("value", Tuple.Create(" value=\"", 637), Tuple.Create("\"", 660)
            
            #line 10 "..\..\Views\Shared\AdConfig.cshtml"
                      , Tuple.Create(Tuple.Create("", 645), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line default
            #line hidden
, 645), false)
);

// Posts the key back inside the entry itself, so the bound object gets its Source property from
// the same value that indexes it.
WriteLiteral(" />\r\n<input type=\"hidden\"");

// The name is assembled from three pieces, "AdConfig[", Model.Source and "].Source". Every other
// field name below follows this same three-part pattern with a different suffix.
WriteAttribute("name", Tuple.Create(" name=\"", 686), Tuple.Create("\"", 723)
, Tuple.Create(Tuple.Create("", 693), Tuple.Create("AdConfig[", 693), true)
, Tuple.Create(Tuple.Create("", 702), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 11 "..\..\Views\Shared\AdConfig.cshtml"
                      , 702), false)
, Tuple.Create(Tuple.Create("", 715), Tuple.Create("].Source", 715), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 724), Tuple.Create("\"", 747)
            
            #line 11 "..\..\Views\Shared\AdConfig.cshtml"
                                         , Tuple.Create(Tuple.Create("", 732), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line default
            #line hidden
, 732), false)
);

// Opens the two-column layout. The first col-lg-6 column holds the connection fields; the second
// column, opened further down, holds the advanced ones.
WriteLiteral(" />\r\n\r\n<div class=\"form-horizontal row\">\r\n\r\n  <div class=\"col-lg-6\">\r\n    <div class=" +
"\"form-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label" +
"\" for=\"\">");
            
            #line 17 "..\..\Views\Shared\AdConfig.cshtml"
                                             Write(_("Type"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\">\r\n        <select");

// Names the select AdConfig[key].Type, so the chosen option binds back to the entry's Type.
WriteAttribute("name", Tuple.Create(" name=\"", 984), Tuple.Create("\"", 1019)
, Tuple.Create(Tuple.Create("", 991), Tuple.Create("AdConfig[", 991), true)
, Tuple.Create(Tuple.Create("", 1000), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 19 "..\..\Views\Shared\AdConfig.cshtml"
                        , 1000), false)
, Tuple.Create(Tuple.Create("", 1013), Tuple.Create("].Type", 1013), true)
);

WriteLiteral(" class=\"form-control kt-bootstrap-select kt_selectpicker adtypeselect\">\r\n");
            
            #line 20 "..\..\Views\Shared\AdConfig.cshtml"
          
            // Enum.GetValues yields every LdapType member sorted by underlying value, so one
            // option is written per member in that order.
            foreach (var entry in Enum.GetValues(typeof(ZenmeBex.Contracts.Enums.LdapType)))
            {

            
            #line default
            #line hidden
WriteLiteral("            <option");

// entry is boxed as object, so it renders as the member name, not its number. The posted Type is
// therefore the name, which the binder can parse back into LdapType.
WriteAttribute("value", Tuple.Create(" value=\"", 1192), Tuple.Create("\"", 1205)
            
            #line 23 "..\..\Views\Shared\AdConfig.cshtml"
                       , Tuple.Create(Tuple.Create("", 1200), Tuple.Create<System.Object, System.Int32>(entry
            
            #line default
            #line hidden
, 1200), false)
);

WriteLiteral(" ");
            
            #line 23 "..\..\Views\Shared\AdConfig.cshtml"
                                // Marks the option whose name equals Model.Type's name. If
                                // Model.Type holds an undefined numeric value, its ToString is the
                                // number, no option matches and none is marked.
                                Write(entry.ToString() == Model.Type.ToString() ? "selected=\"selected\"" : string.Empty);

            
            #line default
            #line hidden
WriteLiteral(">");
            
            #line 23 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                             // The option text is the member name passed through
                                                                                                                             // _; the value attribute keeps the raw name.
                                                                                                                             Write(_(entry.ToString()));

            
            #line default
            #line hidden
WriteLiteral("</option>\r\n");
            
            #line 24 "..\..\Views\Shared\AdConfig.cshtml"
            }

            
            #line default
            #line hidden
// This label's visible text switches with the type, while its data-org attribute keeps the
// alternative text.
WriteLiteral("        </select>\r\n      </div>\r\n    </div>\r\n    <div class=\"form-group kt-form__gr" +
"oup row\">\r\n      <label class=\"col-lg-3 col-form-label loginLabel\" data-org=\"");

// data-org stores the _("Login") text, so the markup still carries the non-OAuth label even when
// the visible text is "Client ID".
Write(_("Login"));

WriteLiteral("\" for=\"\">");
            
            #line 29 "..\..\Views\Shared\AdConfig.cshtml"
                                                                       // The label is chosen once, from Model.Type at
                                                                       // render time; picking another type in the select
                                                                       // afterwards does not re-run this expression.
                                                                       Write(Model.Type == LdapType.Oauth2? "Client ID" : __("Login"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 1631), Tuple.Create("\"", 1679)
, Tuple.Create(Tuple.Create("", 1638), Tuple.Create("AdConfig[", 1638), true)
, Tuple.Create(Tuple.Create("", 1647), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 30 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 1647), false)
, Tuple.Create(Tuple.Create("", 1660), Tuple.Create("].Credentials.Login", 1660), true)
);

// Prefills the login from Model.Credentials.Login, so Credentials must be non-null or rendering
// throws here.
WriteAttribute("value", Tuple.Create(" value=\"", 1680), Tuple.Create("\"", 1712)
            
            #line 30 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                             , Tuple.Create(Tuple.Create("", 1688), Tuple.Create<System.Object, System.Int32>(Model.Credentials.Login
            
            #line default
            #line hidden
, 1688), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div class=\"for" +
"m-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label passLa" +
"bel\" data-org=\"");

// Same pattern as the login label: data-org holds the _("Password") text next to the visible one.
Write(_("Password"));

WriteLiteral("\">");
            
            #line 34 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                // Shows "Client secret" for OAuth entries and the
                                                                                // __("Password") text for the other types.
                                                                                Write(Model.Type == LdapType.Oauth2? "Client secret" : __("Password"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 2030), Tuple.Create("\"", 2081)
, Tuple.Create(Tuple.Create("", 2037), Tuple.Create("AdConfig[", 2037), true)
, Tuple.Create(Tuple.Create("", 2046), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 35 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 2046), false)
, Tuple.Create(Tuple.Create("", 2059), Tuple.Create("].Credentials.Password", 2059), true)
);

// The value is always string.Empty, whatever the stored credentials hold. The page never contains
// the stored password, and the posted field is empty unless the user types a new one.
WriteAttribute("value", Tuple.Create(" value=\"", 2082), Tuple.Create("\"", 2117)
            
            #line 35 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                      , Tuple.Create(Tuple.Create("", 2090), Tuple.Create<System.Object, System.Int32>(string.Empty
            
            #line default
            #line hidden
, 2090), false)
);

// autocomplete="new-password" asks browsers not to fill in a saved password, which would otherwise
// post an unintended value in this empty field.
WriteLiteral(" type=\"password\" class=\"form-control kt-input\" autocomplete=\"new-password\" /></di" +
"v>\r\n    </div>\r\n    <div");

// The gshow row gets "hidden" for every type except Oauth2, the reverse of typeVisible. For an
// Oauth2 entry it is visible while all ghide rows are hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 2223), Tuple.Create("\"", 2326)
, Tuple.Create(Tuple.Create("", 2231), Tuple.Create("form-group", 2231), true)
, Tuple.Create(Tuple.Create(" ", 2241), Tuple.Create("kt-form__group", 2242), true)
, Tuple.Create(Tuple.Create(" ", 2256), Tuple.Create("row", 2257), true)
, Tuple.Create(Tuple.Create(" ", 2260), Tuple.Create("gshow", 2261), true)
, Tuple.Create(Tuple.Create(" ", 2266), Tuple.Create<System.Object, System.Int32>((Model.Type == LdapType.Oauth2? "" : "hidden")
            
            #line 37 "..\..\Views\Shared\AdConfig.cshtml"
                                                       , 2267), false)
);

WriteLiteral(@">
      <label class=""col-lg-3 col-form-label""></label>
      <div class=""col-lg-9"">          
          <button type=""button"" data-source=""");
            
            #line 39 "..\..\Views\Shared\AdConfig.cshtml"
                                         // data-source ties the authorize button to this entry's
                                         // key, the same value used in the field names.
                                         Write(Model.Source);

            
            #line default
            #line hidden
WriteLiteral("\" data-lngn=\"");
            
            #line 39 "..\..\Views\Shared\AdConfig.cshtml"
                                                  // data-lngn keeps the "Unauthorized" text in the
                                                  // markup alongside the button.
                                                  Write(_("Unauthorized"));

            
            #line default
            #line hidden
WriteLiteral("\"");

// Builds btn-outline-danger when HomeFolderAttribute is null or empty and btn-outline-success
// otherwise. The authorized state shown here is read from HomeFolderAttribute, the same property
// shown in the advanced Home folder field.
WriteAttribute("class", Tuple.Create(" class=\"", 2515), Tuple.Create("\"", 2625)
, Tuple.Create(Tuple.Create("", 2523), Tuple.Create("authorizeBtn", 2523), true)
, Tuple.Create(Tuple.Create(" ", 2535), Tuple.Create("btn", 2536), true)
, Tuple.Create(Tuple.Create(" ", 2539), Tuple.Create("btn-outline-", 2540), true)
            
            #line 39 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create("", 2552), Tuple.Create<System.Object, System.Int32>((string.IsNullOrEmpty(Model.HomeFolderAttribute) ? "danger" : "success")
            
            #line default
            #line hidden
, 2552), false)
);

WriteLiteral("><i class=\"la la-key\"></i> <span>");
            
            #line 39 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                         // The button text uses the same emptiness test as
                                                                                                                                         // its colour class, so colour and wording always
                                                                                                                                         // agree.
                                                                                                                                         Write(string.IsNullOrEmpty(Model.HomeFolderAttribute) ? __("Unauthorized") : __("Authorized"));

            
            #line default
            #line hidden
WriteLiteral("</span></button>\r\n      </div>\r\n    </div>\r\n    <div class=\"form-group kt-form__group" +
" row\">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 43 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Domain"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 2950), Tuple.Create("\"", 2987)
, Tuple.Create(Tuple.Create("", 2957), Tuple.Create("AdConfig[", 2957), true)
, Tuple.Create(Tuple.Create("", 2966), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 44 "..\..\Views\Shared\AdConfig.cshtml"
               , 2966), false)
, Tuple.Create(Tuple.Create("", 2979), Tuple.Create("].Domain", 2979), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 2988), Tuple.Create("\"", 3009)
            
            #line 44 "..\..\Views\Shared\AdConfig.cshtml"
                                                               , Tuple.Create(Tuple.Create("", 2996), Tuple.Create<System.Object, System.Int32>(Model.Domain
            
            #line default
            #line hidden
, 2996), false)
);

// Bootstrap shows an invalid-feedback element only when the input beside it is marked invalid, so
// this message stays hidden until that happens.
WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /><div class=\"invalid-feedback\">");
            
            #line 44 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                Write(_("This field has to be filled."));

            
            #line default
            #line hidden
WriteLiteral("</div></div>\r\n    </div>\r\n    <div");

// The directory row is a ghide row, so it starts hidden for Oauth2 entries.
WriteAttribute("class", Tuple.Create(" class=\"", 3153), Tuple.Create("\"", 3203)
, Tuple.Create(Tuple.Create("", 3161), Tuple.Create("form-group", 3161), true)
, Tuple.Create(Tuple.Create(" ", 3171), Tuple.Create("kt-form__group", 3172), true)
, Tuple.Create(Tuple.Create(" ", 3186), Tuple.Create("row", 3187), true)
, Tuple.Create(Tuple.Create(" ", 3190), Tuple.Create("ghide", 3191), true)
            
            #line 47 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 3196), Tuple.Create<System.Object, System.Int32>(typeVisible
            
            #line default
            #line hidden
, 3197), false)
);

WriteLiteral(">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 48 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Directory"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");
            
            #line 49 "..\..\Views\Shared\AdConfig.cshtml"
       
          // Counts only non-null, non-empty directories. When there are none, for example an empty
          // list or ["", null], a single blank input with an add button is written, so the field
          // always has at least one row.
          if(Model.Directories.Where(e => !string.IsNullOrEmpty(e)).Count() == 0)
          {

            
            #line default
            #line hidden
WriteLiteral("        <div class=\"input-group col-lg-9\">\r\n          <input type=\"text\"");

// Every directory input shares the name AdConfig[key].Directories, so the form posts each value
// under that one name and the binder gathers them into the list.
WriteAttribute("name", Tuple.Create(" name=\"", 3438), Tuple.Create("\"", 3480)
, Tuple.Create(Tuple.Create("", 3445), Tuple.Create("AdConfig[", 3445), true)
, Tuple.Create(Tuple.Create("", 3454), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 52 "..\..\Views\Shared\AdConfig.cshtml"
                 , 3454), false)
, Tuple.Create(Tuple.Create("", 3467), Tuple.Create("].Directories", 3467), true)
);

WriteLiteral(" class=\"form-control kt-input\" />\r\n          <div class=\"input-group-append\">\r\n   " +
"         <button class=\"btn btn-success btn-icon addDir\" type=\"button\"");

// The add button id is "addDir" plus the key, for example addDirLdap0, so buttons of different
// entries on one page do not share an id.
WriteAttribute("id", Tuple.Create(" id=\"", 3633), Tuple.Create("\"", 3662)
            
            #line 54 "..\..\Views\Shared\AdConfig.cshtml"
                                                                               , Tuple.Create(Tuple.Create("", 3638), Tuple.Create<System.Object, System.Int32>("addDir"+Model.Source
            
            #line default
            #line hidden
, 3638), false)
);

WriteLiteral("><i class=\"flaticon-add\"></i></button>\r\n          </div>\r\n        </div>\r\n");
            
            #line 56 "..\..\Views\Shared\AdConfig.cshtml"
          }

            
            #line default
            #line hidden
WriteLiteral("      ");
            
            #line 57 "..\..\Views\Shared\AdConfig.cshtml"
       
          // Uses the same filter as the count above, so exactly one of the two blocks writes rows:
          // either the single blank row or one row per non-empty value.
          foreach(string dir in Model.Directories.Where(e => !string.IsNullOrEmpty(e)))
          {

            
            #line default
            #line hidden
WriteLiteral("        <div");

// Only the first row sits beside the label; later rows get offset-lg-3 to line up under it. For
// ["a", "b"], row a has no offset and row b is offset.
WriteAttribute("class", Tuple.Create(" class=\"", 3851), Tuple.Create("\"", 3919)
, Tuple.Create(Tuple.Create("", 3859), Tuple.Create("input-group", 3859), true)
, Tuple.Create(Tuple.Create(" ", 3870), Tuple.Create("col-lg-9", 3871), true)
            
            #line 59 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 3879), Tuple.Create<System.Object, System.Int32>((first ? string.Empty : "offset-lg-3")
            
            #line default
            #line hidden
, 3880), false)
);

WriteLiteral(">\r\n          <input type=\"text\"");

WriteAttribute("name", Tuple.Create(" name=\"", 3951), Tuple.Create("\"", 3993)
, Tuple.Create(Tuple.Create("", 3958), Tuple.Create("AdConfig[", 3958), true)
, Tuple.Create(Tuple.Create("", 3967), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 60 "..\..\Views\Shared\AdConfig.cshtml"
                 , 3967), false)
, Tuple.Create(Tuple.Create("", 3980), Tuple.Create("].Directories", 3980), true)
);

// Empty and null entries never reach here, so a saved list like ["a", "", "b"] comes back from the
// post as ["a", "b"] unless the user adds rows.
WriteAttribute("value", Tuple.Create(" value=\"", 3994), Tuple.Create("\"", 4006)
            
            #line 60 "..\..\Views\Shared\AdConfig.cshtml"
                                                , Tuple.Create(Tuple.Create("", 4002), Tuple.Create<System.Object, System.Int32>(dir
            
            #line default
            #line hidden
, 4002), false)
);

WriteLiteral(" class=\"form-control kt-input\" />\r\n          <div class=\"input-group-append\">\r\n   " +
"         <button href=\"#\"");

// The first row gets btn-success addDir, every later row gets btn-danger remRow, so each list has
// one add button and a remove button per extra row.
WriteAttribute("class", Tuple.Create(" class=\"", 4114), Tuple.Create("\"", 4184)
, Tuple.Create(Tuple.Create("", 4122), Tuple.Create("btn", 4122), true)
, Tuple.Create(Tuple.Create(" ", 4125), Tuple.Create("btn-", 4126), true)
            
            #line 63 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create("", 4130), Tuple.Create<System.Object, System.Int32>((first ? "success addDir" : "danger remRow")
            
            #line default
            #line hidden
, 4130), false)
, Tuple.Create(Tuple.Create(" ", 4175), Tuple.Create("btn-icon", 4176), true)
);

WriteLiteral(" ");
            
            #line 63 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                       // Html.Raw writes the id attribute as markup for the
                                                                                                                       // first row only. This way the addDir id exists
                                                                                                                       // exactly once, whether it came from the blank-row
                                                                                                                       // branch or from here.
                                                                                                                       Write(Html.Raw(first? "id=\"addDir"+Model.Source+"\"" : string.Empty));

            
            #line default
            #line hidden
WriteLiteral("><i");

// The icon follows the same first-row test: flaticon-add for the first row, flaticon-delete for
// the rest.
WriteAttribute("class", Tuple.Create(" class=\"", 4258), Tuple.Create("\"", 4302)
, Tuple.Create(Tuple.Create("", 4266), Tuple.Create("flaticon-", 4266), true)
            
            #line 63 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create("", 4275), Tuple.Create<System.Object, System.Int32>((first ? "add" : "delete")
            
            #line default
            #line hidden
, 4275), false)
);

WriteLiteral("></i></button>\r\n          </div>\r\n        </div>\r\n");
            
            #line 64 "..\..\Views\Shared\AdConfig.cshtml"
        // Cleared after each row. After the loop it stays false whenever at least one directory
        // was written, which is why the group block sets it back to true.
        first = false;
          }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n    <div class=\"form-group kt-form__group row\">\r\n      <label cla" +
"ss=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 67 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Department attribute"));

            
            #line default
            #line hidden
// The info icon shows its title through the tooltip toggle; the title below is the adDept text.
WriteLiteral("&nbsp;&nbsp;<i class=\"fa fa-info\" data-container=\"body\" data-toggle=\"kt-tooltip\"" +
" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4626), Tuple.Create("\"", 4642)
            
            #line 67 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                                                                                     , Tuple.Create(Tuple.Create("", 4634), Tuple.Create<System.Object, System.Int32>(adDept
            
            #line default
            #line hidden
, 4634), false)
);

WriteLiteral("></i></label>\r\n      <div class=\"col-lg-9\"><input");

// The department attribute binds to AdConfig[key].DepartmentAttribute and is prefilled with its
// current value.
WriteAttribute("name", Tuple.Create(" name=\"", 4692), Tuple.Create("\"", 4742)
, Tuple.Create(Tuple.Create("", 4699), Tuple.Create("AdConfig[", 4699), true)
, Tuple.Create(Tuple.Create("", 4708), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 68 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 4708), false)
, Tuple.Create(Tuple.Create("", 4721), Tuple.Create("].DepartmentAttribute", 4721), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 4743), Tuple.Create("\"", 4777)
            
            #line 68 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                      , Tuple.Create(Tuple.Create("", 4751), Tuple.Create<System.Object, System.Int32>(Model.DepartmentAttribute
            
            #line default
            #line hidden
, 4751), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div class=\"" +
"form-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label\"" +
" for=\"\">");
            
            #line 72 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Card attribute"));

            
            #line default
            #line hidden
WriteLiteral("&nbsp;&nbsp;<i class=\"fa fa-info\" data-container=\"body\" data-toggle=\"kt-tooltip\"" +
" data-placement=\"top\"");

// Same tooltip pattern as the department field, using the adCard text.
WriteAttribute("title", Tuple.Create(" title=\"", 5065), Tuple.Create("\"", 5085)
            
            #line 72 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                                                                             , Tuple.Create(Tuple.Create("", 5073), Tuple.Create<System.Object, System.Int32>(adCard
            
            #line default
            #line hidden
, 5073), false)
);

WriteLiteral("></i></label>\r\n      <div class=\"col-lg-9\"><input");

// The card attribute binds to AdConfig[key].CardAttribute and is prefilled with its current value.
WriteAttribute("name", Tuple.Create(" name=\"", 5135), Tuple.Create("\"", 5179)
, Tuple.Create(Tuple.Create("", 5142), Tuple.Create("AdConfig[", 5142), true)
, Tuple.Create(Tuple.Create("", 5151), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 73 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 5151), false)
, Tuple.Create(Tuple.Create("", 5164), Tuple.Create("].CardAttribute", 5164), true)
);

WriteAttribute("value", Tuple.Create(" value=\"", 5180), Tuple.Create("\"", 5208)
            
            #line 73 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                   , Tuple.Create(Tuple.Create("", 5188), Tuple.Create<System.Object, System.Int32>(Model.CardAttribute
            
            #line default
            #line hidden
, 5188), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n\r\n");
            
            #line 75 "..\..\Views\Shared\AdConfig.cshtml"
      
      // The remove button is written only when Source's text is not "Ldap0". The entry keyed Ldap0
      // therefore never offers removal from this form, while every other entry does.
      if(Model.Source.ToString() != "Ldap0")
      {
        

            
            #line default
            #line hidden
WriteLiteral("      <div class=\"kt-form__control\">\r\n        <div class=\"btn-toolbar kt--margin" +
"-top-10 mrb-10\">\r\n          <button class=\"btn btn-danger btnRemoveForm\" data-f" +
"id=\"");
            
            #line 79 "..\..\Views\Shared\AdConfig.cshtml"
                                                                              // data-fid carries the key of the entry the remove
                                                                              // button belongs to.
                                                                              Write(Model.Source);

            
            #line default
            #line hidden
WriteLiteral("\">");
            
            #line 79 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                              Write(_("Remove AD"));

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n      </div>\r\n");
            
            #line 81 "..\..\Views\Shared\AdConfig.cshtml"
      }

            
            #line default
            #line hidden
// Opens the right column. Every input and button in it is written disabled, so it starts
// read-only.
WriteLiteral("\r\n  </div>\r\n  <div class=\"col-lg-6 toDis\" id=\"toDis\">\r\n    <div class=\"form-group" +
" kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 85 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Edit advanced settings"));

            
            #line default
            #line hidden
// This switch has no name attribute, and unnamed controls are never submitted, so it affects the
// page only. Its onclick sets the checked attribute to the inverse of the current checked state.
WriteLiteral("</label>\r\n      <div class=\"col-lg-6\">\r\n        <span class=\"kt-switch kt-switch-" +
"-icon kt-switch--info kt-switch--outline\">\r\n          <label>\r\n            " +
"<input class=\"advancedSettings\" value=\"false\" type=\"checkbox\" onclick=\"$(thi" +
"s).attr(\'checked\', ($(this).is(\':checked\')?false:true));\" />\r\n            <" +
"span></span>\r\n          </label>\r\n        </span>\r\n      </div>\r\n    </d" +
"iv>\r\n\r\n    <div class=\"form-group kt-form__group row\">\r\n      <label clas" +
"s=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 96 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("PIN attribute"));

            
            #line default
            #line hidden
WriteLiteral("&nbsp;&nbsp;<i class=\"fa fa-info\" data-container=\"body\" data-toggle=\"kt-tooltip\"" +
" data-placement=\"top\"");

// Same tooltip pattern as the department field, using the adPin text.
WriteAttribute("title", Tuple.Create(" title=\"", 6364), Tuple.Create("\"", 6383)
            
            #line 96 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                                                             , Tuple.Create(Tuple.Create("", 6372), Tuple.Create<System.Object, System.Int32>(adPin
            
            #line default
            #line hidden
, 6372), false)
);

WriteLiteral("></i></label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 6433), Tuple.Create("\"", 6476)
, Tuple.Create(Tuple.Create("", 6440), Tuple.Create("AdConfig[", 6440), true)
, Tuple.Create(Tuple.Create("", 6449), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 97 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 6449), false)
, Tuple.Create(Tuple.Create("", 6462), Tuple.Create("].PinAttribute", 6462), true)
);

// Under HTML rules a disabled control is left out of form submission, so PinAttribute posts
// nothing unless the input is enabled before submit. The same holds for every disabled field
// below.
WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 6497), Tuple.Create("\"", 6524)
            
            #line 97 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                       , Tuple.Create(Tuple.Create("", 6505), Tuple.Create<System.Object, System.Int32>(Model.PinAttribute
            
            #line default
            #line hidden
, 6505), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div");

// Home folder is a ghide row, hidden for Oauth2 entries, even though the authorize button above
// reads the same property.
WriteAttribute("class", Tuple.Create(" class=\"", 6598), Tuple.Create("\"", 6648)
, Tuple.Create(Tuple.Create("", 6606), Tuple.Create("form-group", 6606), true)
, Tuple.Create(Tuple.Create(" ", 6616), Tuple.Create("kt-form__group", 6617), true)
, Tuple.Create(Tuple.Create(" ", 6631), Tuple.Create("row", 6632), true)
, Tuple.Create(Tuple.Create(" ", 6635), Tuple.Create("ghide", 6636), true)
            
            #line 99 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 6641), Tuple.Create<System.Object, System.Int32>(typeVisible
            
            #line default
            #line hidden
, 6642), false)
);

WriteLiteral(">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 100 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Home folder attribute"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 6775), Tuple.Create("\"", 6825)
, Tuple.Create(Tuple.Create("", 6782), Tuple.Create("AdConfig[", 6782), true)
, Tuple.Create(Tuple.Create("", 6791), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 101 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 6791), false)
, Tuple.Create(Tuple.Create("", 6804), Tuple.Create("].HomeFolderAttribute", 6804), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 6846), Tuple.Create("\"", 6880)
            
            #line 101 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                               , Tuple.Create(Tuple.Create("", 6854), Tuple.Create<System.Object, System.Int32>(Model.HomeFolderAttribute
            
            #line default
            #line hidden
, 6854), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div");

// Alias is another ghide row, so for OAuth entries its input is hidden as well as disabled.
WriteAttribute("class", Tuple.Create(" class=\"", 6954), Tuple.Create("\"", 7004)
, Tuple.Create(Tuple.Create("", 6962), Tuple.Create("form-group", 6962), true)
, Tuple.Create(Tuple.Create(" ", 6972), Tuple.Create("kt-form__group", 6973), true)
, Tuple.Create(Tuple.Create(" ", 6987), Tuple.Create("row", 6988), true)
, Tuple.Create(Tuple.Create(" ", 6991), Tuple.Create("ghide", 6992), true)
            
            #line 103 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 6997), Tuple.Create<System.Object, System.Int32>(typeVisible
            
            #line default
            #line hidden
, 6998), false)
);

WriteLiteral(">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 104 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Alias attribute"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

WriteAttribute("name", Tuple.Create(" name=\"", 7125), Tuple.Create("\"", 7170)
, Tuple.Create(Tuple.Create("", 7132), Tuple.Create("AdConfig[", 7132), true)
, Tuple.Create(Tuple.Create("", 7141), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 105 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 7141), false)
, Tuple.Create(Tuple.Create("", 7154), Tuple.Create("].AliasAttribute", 7154), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 7191), Tuple.Create("\"", 7220)
            
            #line 105 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                             , Tuple.Create(Tuple.Create("", 7199), Tuple.Create<System.Object, System.Int32>(Model.AliasAttribute
            
            #line default
            #line hidden
, 7199), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div class=\"" +
"form-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label" +
"\" for=\"\">");
            
            #line 108 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Groups for replication"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");
            
            #line 109 "..\..\Views\Shared\AdConfig.cshtml"
       
          // Unlike the directory count, this test counts every entry, including empty strings. An
          // empty group list writes one blank, disabled input with a disabled add button.
          if(Model.Groups.Count == 0)
          {

            
            #line default
            #line hidden
WriteLiteral("        <div class=\"input-group col-lg-9\">\r\n          <input type=\"text\"");

WriteAttribute("name", Tuple.Create(" name=\"", 7543), Tuple.Create("\"", 7580)
, Tuple.Create(Tuple.Create("", 7550), Tuple.Create("AdConfig[", 7550), true)
, Tuple.Create(Tuple.Create("", 7559), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 112 "..\..\Views\Shared\AdConfig.cshtml"
                 , 7559), false)
, Tuple.Create(Tuple.Create("", 7572), Tuple.Create("].Groups", 7572), true)
);

WriteLiteral(" disabled=\"disabled\" class=\"form-control kt-input\" />\r\n          <div class=\"i" +
"nput-group-append\">\r\n            <button class=\"btn btn-success btn-icon btnTo" +
"Disable addGroup disabled\" type=\"button\"");

// The group add button id is "addGroup" plus the key, for example addGroupLdap0, and stays unique
// per entry.
WriteAttribute("id", Tuple.Create(" id=\"", 7777), Tuple.Create("\"", 7808)
            
            #line 114 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                           , Tuple.Create(Tuple.Create("", 7782), Tuple.Create<System.Object, System.Int32>("addGroup"+Model.Source
            
            #line default
            #line hidden
, 7782), false)
);

WriteLiteral("><i class=\"flaticon-add\"></i></button>\r\n          </div>\r\n        </div>\r\n");
            
            #line 116 "..\..\Views\Shared\AdConfig.cshtml"
          }
          else
          {
              // The reset is needed because the directory loop may have left first false. Without
              // it the first group would get an offset and a remove button. For directories ["a"]
              // and groups ["g1", "g2"], first is false after the directories, this sets it true,
              // g1 gets the add button and g2 the remove button.
              first = true;
          }

            
            #line default
            #line hidden
WriteLiteral("      ");
            
            #line 119 "..\..\Views\Shared\AdConfig.cshtml"
       
          // Iterates the raw list with no filter, so an empty string in Groups gets its own row
          // with an empty value.
          foreach(string group in Model.Groups)
          {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteAttribute("class", Tuple.Create(" class=\"", 8010), Tuple.Create("\"", 8078)
, Tuple.Create(Tuple.Create("", 8018), Tuple.Create("input-group", 8018), true)
, Tuple.Create(Tuple.Create(" ", 8029), Tuple.Create("col-lg-9", 8030), true)
            
            #line 121 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 8038), Tuple.Create<System.Object, System.Int32>((first ? string.Empty : "offset-lg-3")
            
            #line default
            #line hidden
, 8039), false)
);

WriteLiteral(">\r\n          <input type=\"text\"");

// All group inputs share AdConfig[key].Groups, the same one-name-many-values pattern as the
// directories.
WriteAttribute("name", Tuple.Create(" name=\"", 8110), Tuple.Create("\"", 8147)
, Tuple.Create(Tuple.Create("", 8117), Tuple.Create("AdConfig[", 8117), true)
, Tuple.Create(Tuple.Create("", 8126), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 122 "..\..\Views\Shared\AdConfig.cshtml"
                 , 8126), false)
, Tuple.Create(Tuple.Create("", 8139), Tuple.Create("].Groups", 8139), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 8168), Tuple.Create("\"", 8182)
            
            #line 122 "..\..\Views\Shared\AdConfig.cshtml"
                                                              , Tuple.Create(Tuple.Create("", 8176), Tuple.Create<System.Object, System.Int32>(group
            
            #line default
            #line hidden
, 8176), false)
);

WriteLiteral(" class=\"form-control kt-input\" />\r\n          <div class=\"input-group-append\">\r\n   " +
"         <button href=\"#\"");

// Besides the add/remove choice, every group button carries btnToDisable and disabled, so it
// starts disabled like the rest of the column.
WriteAttribute("class", Tuple.Create(" class=\"", 8290), Tuple.Create("\"", 8384)
, Tuple.Create(Tuple.Create("", 8298), Tuple.Create("btn", 8298), true)
, Tuple.Create(Tuple.Create(" ", 8301), Tuple.Create("btn-", 8302), true)
            
            #line 125 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create("", 8306), Tuple.Create<System.Object, System.Int32>((first ? "success addGroup" : "danger remRow")
            
            #line default
            #line hidden
, 8306), false)
, Tuple.Create(Tuple.Create(" ", 8353), Tuple.Create("btn-icon", 8354), true)
, Tuple.Create(Tuple.Create(" ", 8362), Tuple.Create("btnToDisable", 8363), true)
, Tuple.Create(Tuple.Create(" ", 8375), Tuple.Create("disabled", 8376), true)
);

WriteLiteral(" ");
            
            #line 125 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                                      // As for directories, Html.Raw writes the addGroup
                                                                                                                                                      // id only on the first group row.
                                                                                                                                                      Write(Html.Raw(first? "id=\"addGroup"+Model.Source+"\"" : string.Empty));

            
            #line default
            #line hidden
WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 8456), Tuple.Create("\"", 8500)
, Tuple.Create(Tuple.Create("", 8464), Tuple.Create("flaticon-", 8464), true)
            
            #line 125 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create("", 8473), Tuple.Create<System.Object, System.Int32>((first ? "add" : "delete")
            
            #line default
            #line hidden
, 8473), false)
);

WriteLiteral("></i></button>\r\n          </div>\r\n        </div>\r\n");
            
            #line 126 "..\..\Views\Shared\AdConfig.cshtml"
        // Clears the flag after each group row so that only the first row gets the add button.
        first = false;
          }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n    <div");

// Import incomplete users is a ghide row, hidden for Oauth2 entries.
WriteAttribute("class", Tuple.Create(" class=\"", 8604), Tuple.Create("\"", 8654)
, Tuple.Create(Tuple.Create("", 8612), Tuple.Create("form-group", 8612), true)
, Tuple.Create(Tuple.Create(" ", 8622), Tuple.Create("kt-form__group", 8623), true)
, Tuple.Create(Tuple.Create(" ", 8637), Tuple.Create("row", 8638), true)
, Tuple.Create(Tuple.Create(" ", 8641), Tuple.Create("ghide", 8642), true)
            
            #line 130 "..\..\Views\Shared\AdConfig.cshtml"
, Tuple.Create(Tuple.Create(" ", 8647), Tuple.Create<System.Object, System.Int32>(typeVisible
            
            #line default
            #line hidden
, 8648), false)
);

WriteLiteral(">\r\n      <label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 131 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Import incomplete users"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-6\">\r\n        <span class=\"kt-switch kt-switch-" +
"-icon kt-switch--info kt-switch--outline\">\r\n          <label>\r\n            " +
"<input");

WriteAttribute("name", Tuple.Create(" name=\"", 8901), Tuple.Create("\"", 8953)
, Tuple.Create(Tuple.Create("", 8908), Tuple.Create("AdConfig[", 8908), true)
, Tuple.Create(Tuple.Create("", 8917), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 135 "..\..\Views\Shared\AdConfig.cshtml"
                          , 8917), false)
, Tuple.Create(Tuple.Create("", 8930), Tuple.Create("].ImportIncompleteUsers", 8930), true)
);

            
            #line default
            #line hidden
WriteLiteral(" disabled=\"disabled\"");

// The value is the bool's ToString, "True" or "False", which the binder can parse back into the
// boolean property.
WriteAttribute("value", Tuple.Create(" value=\"", 8974), Tuple.Create("\"", 9021)
            
            #line 135 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                                                                                        , Tuple.Create(Tuple.Create("", 8982), Tuple.Create<System.Object, System.Int32>(Model.ImportIncompleteUsers.ToString()
            
            #line default
            #line hidden
, 8982), false)
);

// Each click flips the value between 'True' and 'False'. A checked checkbox posts its value and an
// unchecked one posts nothing. Starting from False and unchecked, one click checks it and sets
// True, so whenever this field is posted it carries True.
WriteLiteral(" type=\"checkbox\" onclick=\"$(this).attr(\'value\', ($(this).val() == \'True\' ? \'Fal" +
"se\' : \'True\'));\" ");

            
            #line 135 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                                   // Writes the checked attribute only when
                                                                                                                                   // ImportIncompleteUsers is true, so the initial
                                                                                                                                   // state matches the value attribute above.
                                                                                                                                   Write(Model.ImportIncompleteUsers? "checked=\"checked\"": "");

            
            #line default
            #line hidden
WriteLiteral(" />\r\n            <span></span>\r\n          </label>\r\n        </span>\r\n      " +
"</div>\r\n    </div>\r\n    <div class=\"form-group kt-form__group row\">\r\n      <" +
"label class=\"col-lg-3 col-form-label\" for=\"\">");
            
            #line 141 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("External ID attribute"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

// The external ID attribute binds to AdConfig[key].ExternalIdAttribute and starts disabled like
// the other advanced fields.
WriteAttribute("name", Tuple.Create(" name=\"", 9444), Tuple.Create("\"", 9494)
, Tuple.Create(Tuple.Create("", 9451), Tuple.Create("AdConfig[", 9451), true)
, Tuple.Create(Tuple.Create("", 9460), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 142 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 9460), false)
, Tuple.Create(Tuple.Create("", 9473), Tuple.Create("].ExternalIdAttribute", 9473), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 9515), Tuple.Create("\"", 9549)
            
            #line 142 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                              , Tuple.Create(Tuple.Create("", 9523), Tuple.Create<System.Object, System.Int32>(Model.ExternalIdAttribute
            
            #line default
            #line hidden
, 9523), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div class=\"" +
"form-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label" +
"\" for=\"\">");
            
            #line 145 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("Default project attribute"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

// The default project attribute binds to AdConfig[key].DefaultProjectAttribute and also starts
// disabled.
WriteAttribute("name", Tuple.Create(" name=\"", 9791), Tuple.Create("\"", 9845)
, Tuple.Create(Tuple.Create("", 9798), Tuple.Create("AdConfig[", 9798), true)
, Tuple.Create(Tuple.Create("", 9807), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 146 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 9807), false)
, Tuple.Create(Tuple.Create("", 9820), Tuple.Create("].DefaultProjectAttribute", 9820), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 9866), Tuple.Create("\"", 9904)
            
            #line 146 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                                                   , Tuple.Create(Tuple.Create("", 9874), Tuple.Create<System.Object, System.Int32>(Model.DefaultProjectAttribute
            
            #line default
            #line hidden
, 9874), false)
);

WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n    <div class=\"" +
"form-group kt-form__group row\">\r\n      <label class=\"col-lg-3 col-form-label" +
"\" for=\"\">");
            
            #line 149 "..\..\Views\Shared\AdConfig.cshtml"
                                                Write(_("User filter"));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n      <div class=\"col-lg-9\"><input");

// The user filter binds to AdConfig[key].UserFilter. It is the last advanced field and is disabled
// like the rest.
WriteAttribute("name", Tuple.Create(" name=\"", 10132), Tuple.Create("\"", 10173)
, Tuple.Create(Tuple.Create("", 10139), Tuple.Create("AdConfig[", 10139), true)
, Tuple.Create(Tuple.Create("", 10148), Tuple.Create<System.Object, System.Int32>(Model.Source
            
            #line 150 "..\..\Views\Shared\AdConfig.cshtml"
                                 , 10148), false)
, Tuple.Create(Tuple.Create("", 10161), Tuple.Create("].UserFilter", 10161), true)
);

WriteLiteral(" disabled=\"disabled\"");

WriteAttribute("value", Tuple.Create(" value=\"", 10194), Tuple.Create("\"", 10219)
            
            #line 150 "..\..\Views\Shared\AdConfig.cshtml"
                                                                                             , Tuple.Create(Tuple.Create("", 10202), Tuple.Create<System.Object, System.Int32>(Model.UserFilter
            
            #line default
            #line hidden
, 10202), false)
);

// Closes the right column and the two-column row opened near the top, ending the fragment.
WriteLiteral(" type=\"text\" class=\"form-control kt-input\" /></div>\r\n    </div>\r\n  </div>\r\n</div>\r\n\r\n");
        }
    }
}
