namespace ASP
{
    #line hidden
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Web;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    
    #line 2 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    using System.Linq;
    
    #line 3 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    
    #line 4 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    using ZenmeBex.Rules;
    
    #line 5 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    using ZenmeBex.Contracts.Entities;
    
    #line 6 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    using ZenmeBex.Contracts;
    
    #line 7 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    
    #line 8 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    using ZenmeBex.Web.Areas.Mfp.Models;
    
    #line default
    #line hidden
    using i18n;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Mfp/Views/Simple/FlowDetail.cshtml")]
    public class _Areas_Mfp_Views_Simple_FlowDetail_cshtml : i18n.I18NWebViewPage<ZenmeBex.Web.Areas.Mfp.Models.FlowDetailViewModel>
    {
#line hidden
        public _Areas_Mfp_Views_Simple_FlowDetail_cshtml()
        {
        }
        public override void Execute()
        {

WriteLiteral("<cloudUiDescription");

WriteLiteral(" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"");

WriteLiteral(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteLiteral(" defaultScreen=\"flow\"");

WriteAttribute("name", Tuple.Create(" name=\"", 235), Tuple.Create("\"", 273) 
, Tuple.Create(Tuple.Create("", 242), Tuple.Create("odTerminal", 242), true)
, Tuple.Create(Tuple.Create("", 252), Tuple.Create<System.Object, System.Int32>(DateTime.Now.Ticks
#line 1 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                   , 252), false)
);

WriteLiteral(" xmlns=\"http://www.hp.com/schemas/imaging/cnx/sip/cloudui/2010/6/10\"");

WriteAttribute("base", Tuple.Create(" base=\"", 342), Tuple.Create("\"", 362)
, Tuple.Create(Tuple.Create("", 349), Tuple.Create<System.Object, System.Int32>(ViewBag.Base
#line 1 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                                                                                   , 349), false)
);

WriteLiteral(">\r\n");


                 
            bool hasVisibleParams = false;
            int paramNr = 0;
            
            
            
WriteLiteral("\r\n");


#line 11 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
 foreach (Setting p in Model.Settings)
{
    
#line default
#line hidden
WriteLiteral("    <parameter");

WriteAttribute("name", Tuple.Create(" name=\"", 492), Tuple.Create("\"", 507)
, Tuple.Create(Tuple.Create("", 499), Tuple.Create<System.Object, System.Int32>(p.Key
#line 12 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                          , 499), false)
);

WriteLiteral(" type=\"single\"");

WriteAttribute("default", Tuple.Create(" default=\"", 522), Tuple.Create("\"", 542)
, Tuple.Create(Tuple.Create("", 532), Tuple.Create<System.Object, System.Int32>(p.Value
#line 12 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                     , 532), false)
);

WriteLiteral(" />\r\n");



#line 13 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    hasVisibleParams |= p.Editable;
}

#line default
#line hidden

WriteLiteral("  ");


#line 15 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
 foreach (Parameter p in Model.Parameters)
{
    
#line default
#line hidden
WriteLiteral("    <parameter");

WriteAttribute("name", Tuple.Create(" name=\"", 654), Tuple.Create("\"", 669)
, Tuple.Create(Tuple.Create("", 661), Tuple.Create<System.Object, System.Int32>(p.Key
#line 16 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                          , 661), false)
);

WriteLiteral(" type=\"single\"");

WriteAttribute("default", Tuple.Create(" default=\"", 684), Tuple.Create("\"", 704)
, Tuple.Create(Tuple.Create("", 694), Tuple.Create<System.Object, System.Int32>(p.Value
#line 16 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                     , 694), false)
);

WriteLiteral(" />\r\n");


#line 17 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
}

#line default
#line hidden
WriteLiteral("  <parameter");

WriteLiteral(" name=\"id\"");

WriteLiteral(" type=\"single\"");

WriteAttribute("default", Tuple.Create(" default=\"", 751), Tuple.Create("\"", 770)
, Tuple.Create(Tuple.Create("", 761), Tuple.Create<System.Object, System.Int32>(Model.Id
#line 18 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
               , 761), false)
);

WriteLiteral(" />\r\n  <screen");

WriteLiteral(" id=\"flow\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 828), Tuple.Create("\"", 851)
, Tuple.Create(Tuple.Create("", 840), Tuple.Create<System.Object, System.Int32>(Model.Name
#line 20 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                   , 840), false)
);

WriteLiteral(" />\r\n");


#line 21 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    if (Model.Parameters.Count == 0)
{

#line default
#line hidden
WriteLiteral("    <static");

WriteLiteral(" location=\"info\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 922), Tuple.Create("\"", 961)
, Tuple.Create(Tuple.Create("", 934), Tuple.Create<System.Object, System.Int32>(_("No parameters to fill")
#line 22 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                   , 934), false)
);

WriteLiteral(" />\r\n");


#line 23 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
}

#line default
#line hidden

#line 24 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
      
    if (Model.Parameters.Count == 0 && !hasVisibleParams)
    {

#line default
#line hidden
WriteLiteral("    <autoLink");

WriteLiteral(" timeout=\"1\"");

WriteLiteral(" href=\"Simple/StartScan\"");

WriteLiteral(" httpMethod=\"POST\"");

WriteLiteral(" />\r\n");


#line 27 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    }
    else
    {
        

#line default
#line hidden
WriteLiteral("  <link");

WriteLiteral(" logical=\"ok\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1133), Tuple.Create("\"", 1155)
, Tuple.Create(Tuple.Create("", 1145), Tuple.Create<System.Object, System.Int32>(_("Scan")
#line 28 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                           , 1145), false)
);

WriteLiteral(" href=\"Simple/StartScan\"");

WriteLiteral(" httpMethod=\"POST\"");

WriteLiteral(" />\r\n");


#line 28 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
      
        
        if (hasVisibleParams)
        {

#line default
#line hidden
WriteLiteral("    <link");

WriteLiteral(" logical=\"altOk\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1258), Tuple.Create("\"", 1289)
, Tuple.Create(Tuple.Create("", 1270), Tuple.Create<System.Object, System.Int32>(_("Scan settings")
#line 31 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                    , 1270), false)
);

WriteLiteral(" href=\"#settings\"");

WriteLiteral(" />\r\n");


#line 32 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
        }

#line default
#line hidden

WriteLiteral("  <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1342), Tuple.Create("\"", 1364)
, Tuple.Create(Tuple.Create("", 1354), Tuple.Create<System.Object, System.Int32>(_("Back")
#line 33 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                            , 1354), false)
);

WriteLiteral(" href=\"Simple/FlowList\"");

WriteLiteral(" />\r\n");

WriteLiteral("  <form>\r\n");


#line 34 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    foreach (Parameter p in Model.Parameters)
    {
        paramNr++;    
        switch (p.Type)
        {
            case ScanParameterType.@bool:
            

#line default
#line hidden
WriteLiteral("            <chkBox");

WriteAttribute("param", Tuple.Create(" param=\"", 1583), Tuple.Create("\"", 1599)
, Tuple.Create(Tuple.Create("", 1591), Tuple.Create<System.Object, System.Int32>(p.Key
#line 38 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                             , 1591), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1600), Tuple.Create("\"", 1622)
, Tuple.Create(Tuple.Create("", 1612), Tuple.Create<System.Object, System.Int32>(p.Title
#line 38 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                    , 1612), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 1623), Tuple.Create("\"", 1637)
, Tuple.Create(Tuple.Create("", 1631), Tuple.Create<System.Object, System.Int32>(paramNr
#line 38 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                              , 1631), false)
);

WriteLiteral(" />\r\n");


#line 39 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
            case ScanParameterType.datetime:
            

#line default
#line hidden
WriteLiteral("            <date");

WriteAttribute("param", Tuple.Create(" param=\"", 1720), Tuple.Create("\"", 1736)
, Tuple.Create(Tuple.Create("", 1728), Tuple.Create<System.Object, System.Int32>(p.Key
#line 42 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                             , 1728), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1737), Tuple.Create("\"", 1759)
, Tuple.Create(Tuple.Create("", 1749), Tuple.Create<System.Object, System.Int32>(p.Title
#line 42 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                    , 1749), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 1760), Tuple.Create("\"", 1784)
, Tuple.Create(Tuple.Create("", 1774), Tuple.Create<System.Object, System.Int32>(p.Title
#line 42 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                 , 1774), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 1785), Tuple.Create("\"", 1799)
, Tuple.Create(Tuple.Create("", 1793), Tuple.Create<System.Object, System.Int32>(paramNr
#line 42 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                        , 1793), false)
);

WriteLiteral(" />\r\n");


#line 43 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
            case ScanParameterType.decimalnum:
            

#line default
#line hidden
WriteLiteral("            <inputBox");

WriteAttribute("param", Tuple.Create(" param=\"", 1888), Tuple.Create("\"", 1904)
, Tuple.Create(Tuple.Create("", 1896), Tuple.Create<System.Object, System.Int32>(p.Key
#line 46 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                              , 1896), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 1905), Tuple.Create("\"", 1927)
, Tuple.Create(Tuple.Create("", 1917), Tuple.Create<System.Object, System.Int32>(p.Title
#line 46 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                     , 1917), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 1928), Tuple.Create("\"", 1952)
, Tuple.Create(Tuple.Create("", 1942), Tuple.Create<System.Object, System.Int32>(p.Title
#line 46 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                  , 1942), false)
);

WriteLiteral(" pattern=\"num\"");

WriteAttribute("order", Tuple.Create(" order=\"", 1967), Tuple.Create("\"", 1981)
, Tuple.Create(Tuple.Create("", 1975), Tuple.Create<System.Object, System.Int32>(paramNr
#line 46 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                               , 1975), false)
);

WriteLiteral(" />\r\n");


#line 47 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
            case ScanParameterType.string16:
            

#line default
#line hidden
WriteLiteral("            <inputBox");

WriteAttribute("param", Tuple.Create(" param=\"", 2070), Tuple.Create("\"", 2086)
, Tuple.Create(Tuple.Create("", 2078), Tuple.Create<System.Object, System.Int32>(p.Key
#line 50 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                              , 2078), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 2087), Tuple.Create("\"", 2109)
, Tuple.Create(Tuple.Create("", 2099), Tuple.Create<System.Object, System.Int32>(p.Title
#line 50 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                     , 2099), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 2110), Tuple.Create("\"", 2134)
, Tuple.Create(Tuple.Create("", 2124), Tuple.Create<System.Object, System.Int32>(p.Title
#line 50 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                  , 2124), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 2135), Tuple.Create("\"", 2149)
, Tuple.Create(Tuple.Create("", 2143), Tuple.Create<System.Object, System.Int32>(paramNr
#line 50 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                               , 2143), false)
);

WriteLiteral(" />\r\n");


#line 51 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
            case ScanParameterType.passwd32:
            

#line default
#line hidden
WriteLiteral("            <inputBox");

WriteLiteral(" type=\"password\"");

WriteAttribute("param", Tuple.Create(" param=\"", 2256), Tuple.Create("\"", 2272)
, Tuple.Create(Tuple.Create("", 2264), Tuple.Create<System.Object, System.Int32>(p.Key
#line 54 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                        , 2264), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 2273), Tuple.Create("\"", 2295)
, Tuple.Create(Tuple.Create("", 2285), Tuple.Create<System.Object, System.Int32>(p.Title
#line 54 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                           , 2285), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 2296), Tuple.Create("\"", 2320)
, Tuple.Create(Tuple.Create("", 2310), Tuple.Create<System.Object, System.Int32>(p.Title
#line 54 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                        , 2310), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 2321), Tuple.Create("\"", 2335)
, Tuple.Create(Tuple.Create("", 2329), Tuple.Create<System.Object, System.Int32>(paramNr
#line 54 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                     , 2329), false)
);

WriteLiteral(" />\r\n");


#line 55 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
            case ScanParameterType.choice:
            case ScanParameterType.emailAddr:
            case ScanParameterType.enumInt:
            case ScanParameterType.enumString:
            case ScanParameterType.fileName:
                if (p.SelectList.Count <= 25)
                {
            

#line default
#line hidden
WriteLiteral("              <dropdown");

WriteAttribute("param", Tuple.Create(" param=\"", 2664), Tuple.Create("\"", 2680)
, Tuple.Create(Tuple.Create("", 2672), Tuple.Create<System.Object, System.Int32>(p.Key
#line 62 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                   , 2672), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 2681), Tuple.Create("\"", 2703)
, Tuple.Create(Tuple.Create("", 2693), Tuple.Create<System.Object, System.Int32>(p.Title
#line 62 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                        , 2693), false)
);

WriteAttribute("optionsList", Tuple.Create(" optionsList=\"", 2704), Tuple.Create("\"", 2733)
, Tuple.Create(Tuple.Create("", 2718), Tuple.Create<System.Object, System.Int32>(p.ToHpList()
#line 62 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                             , 2718), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 2734), Tuple.Create("\"", 2748)
, Tuple.Create(Tuple.Create("", 2742), Tuple.Create<System.Object, System.Int32>(paramNr
#line 62 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                                    , 2742), false)
);

WriteLiteral(" />\r\n");


#line 63 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                }
                else
                {
            

#line default
#line hidden
WriteLiteral("              <inputBox");

WriteAttribute("param", Tuple.Create(" param=\"", 2825), Tuple.Create("\"", 2841)
, Tuple.Create(Tuple.Create("", 2833), Tuple.Create<System.Object, System.Int32>(p.Key
#line 66 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                  , 2833), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 2842), Tuple.Create("\"", 2864)
, Tuple.Create(Tuple.Create("", 2854), Tuple.Create<System.Object, System.Int32>(p.Title
#line 66 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                        , 2854), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 2865), Tuple.Create("\"", 2889)
, Tuple.Create(Tuple.Create("", 2879), Tuple.Create<System.Object, System.Int32>(p.Title
#line 66 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                      , 2879), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 2890), Tuple.Create("\"", 2904)
, Tuple.Create(Tuple.Create("", 2898), Tuple.Create<System.Object, System.Int32>(paramNr
#line 66 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                            , 2898), false)
);

WriteLiteral(" />\r\n");


#line 67 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                }
                break;
            default:
            

#line default
#line hidden
WriteLiteral("            <inputBox");

WriteAttribute("param", Tuple.Create(" param=\"", 2986), Tuple.Create("\"", 3002)
, Tuple.Create(Tuple.Create("", 2994), Tuple.Create<System.Object, System.Int32>(p.Key
#line 70 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                              , 2994), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3003), Tuple.Create("\"", 3025)
, Tuple.Create(Tuple.Create("", 3015), Tuple.Create<System.Object, System.Int32>(p.Title
#line 70 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                     , 3015), false)
);

WriteAttribute("entryPrompt", Tuple.Create(" entryPrompt=\"", 3026), Tuple.Create("\"", 3050)
, Tuple.Create(Tuple.Create("", 3040), Tuple.Create<System.Object, System.Int32>(p.Title
#line 70 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                  , 3040), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 3051), Tuple.Create("\"", 3065)
, Tuple.Create(Tuple.Create("", 3059), Tuple.Create<System.Object, System.Int32>(paramNr
#line 70 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                               , 3059), false)
);

WriteLiteral(" />\r\n");


#line 71 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                break;
        }
    }
    paramNr = 0;
    
#line default
#line hidden
WriteLiteral("\r\n  </form>\r\n");


#line 75 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
    
}
#line default
#line hidden
WriteLiteral("  </screen>\r\n  <screen");

WriteLiteral(" id=\"settings\"");

WriteLiteral(">\r\n    <static");

WriteLiteral(" location=\"heading\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3219), Tuple.Create("\"", 3242)
, Tuple.Create(Tuple.Create("", 3231), Tuple.Create<System.Object, System.Int32>(Model.Name
#line 78 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                  , 3231), false)
);

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"ok\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3270), Tuple.Create("\"", 3292)
, Tuple.Create(Tuple.Create("", 3282), Tuple.Create<System.Object, System.Int32>(_("Scan")
#line 79 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                 , 3282), false)
);

WriteLiteral(" href=\"Simple/StartScan\"");

WriteLiteral(" httpMethod=\"POST\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"altOk\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3365), Tuple.Create("\"", 3388)
, Tuple.Create(Tuple.Create("", 3377), Tuple.Create<System.Object, System.Int32>(Model.Name
#line 80 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                      , 3377), false)
);

WriteLiteral(" href=\"#flow\"");

WriteLiteral(" />\r\n    <link");

WriteLiteral(" logical=\"context\"");

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3434), Tuple.Create("\"", 3456)
, Tuple.Create(Tuple.Create("", 3446), Tuple.Create<System.Object, System.Int32>(_("Back")
#line 81 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                            , 3446), false)
);

WriteLiteral(" href=\"Simple/FlowList\"");

WriteLiteral(" />\r\n    <form>\r\n");


#line 82 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
        foreach (Setting s in Model.Settings)
        {
            if (s.Editable)
            {
                paramNr++;

#line default
#line hidden
WriteLiteral("          <dropdown");

WriteAttribute("param", Tuple.Create(" param=\"", 3611), Tuple.Create("\"", 3627)
, Tuple.Create(Tuple.Create("", 3619), Tuple.Create<System.Object, System.Int32>(s.Key
#line 87 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                              , 3619), false)
);

WriteAttribute("labelText", Tuple.Create(" labelText=\"", 3628), Tuple.Create("\"", 3653)
, Tuple.Create(Tuple.Create("", 3640), Tuple.Create<System.Object, System.Int32>(_(s.Title)
#line 87 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                        , 3640), false)
);

WriteAttribute("order", Tuple.Create(" order=\"", 3654), Tuple.Create("\"", 3668)
, Tuple.Create(Tuple.Create("", 3662), Tuple.Create<System.Object, System.Int32>(paramNr
#line 87 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                  , 3662), false)
);

WriteAttribute("optionsList", Tuple.Create(" optionsList=\"", 3669), Tuple.Create("\"", 3698)
, Tuple.Create(Tuple.Create("", 3683), Tuple.Create<System.Object, System.Int32>(s.ToHpList()
#line 87 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
                                                                   , 3683), false)
);

WriteLiteral(" />\r\n");


#line 88 "..\..\Areas\Mfp\Views\Simple\FlowDetail.cshtml"
            }
        }
    
#line default
#line hidden
WriteLiteral("    </form>\r\n  </screen>\r\n</cloudUiDescription>\r\n");

        }
    }
}
#pragma warning restore 1591
