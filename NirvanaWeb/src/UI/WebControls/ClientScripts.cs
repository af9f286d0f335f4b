/*
 * Registers two client functions that keep a text area within a maximum length, once per page
 * under the key "TextAreaMaxLengthScript" and this type. textAreaGuardMaxLength runs on a key
 * press: it clears any selected text, then cancels the keystroke when the area already holds
 * maxLength characters or more. textAreaEnsureMaxLength runs when the area's value property
 * changes and cuts the text to maxLength. Both read the element from the global event object.
 */
using System;
using System.Web.UI;

namespace Nirvana.Web.UI.WebControls
{
    internal static class ClientScripts
    {
        public static void RegisterTextAreaMaxLengthScripts(Page page)
        {
            // Registering a block again with the same type and key has no effect, so callers may
            // call this for every text area on the page.
            page.ClientScript.RegisterClientScriptBlock(typeof(ClientScripts), "TextAreaMaxLengthScript", "<script type='text/javascript'>" + Environment.NewLine 
            + "function textAreaGuardMaxLength(maxLength)" + Environment.NewLine 
            + "{" + Environment.NewLine 
            + "  var ta=event.srcElement;" + Environment.NewLine 
            + " if (document.selection) {" + Environment.NewLine  
            + "   if (document.selection.createRange().text.length > 0) {" + Environment.NewLine 
            + "       document.selection.clear();" + Environment.NewLine  
            + "   }" + Environment.NewLine 
            + "}" + Environment.NewLine 
            + "  if(ta.value.length>=maxLength)" + Environment.NewLine 
            + "  {" + Environment.NewLine 
            + "    event.returnValue=false;" + Environment.NewLine 
            + "  }" + Environment.NewLine 
            + "}" + Environment.NewLine 
            + "function textAreaEnsureMaxLength(maxLength)" + Environment.NewLine 
            + "{" + Environment.NewLine 
            + "  if(window.event.propertyName=='value')" + Environment.NewLine 
            + "  {" + Environment.NewLine 
            + "    var ta=window.event.srcElement;" + Environment.NewLine 
            + "    if(ta.value.length>maxLength)" + Environment.NewLine 
            + "    {" + Environment.NewLine 
            + "      ta.value=ta.value.substr(0,maxLength);" + Environment.NewLine 
            + "    }" + Environment.NewLine 
            + "  }" + Environment.NewLine 
            + "}" + Environment.NewLine
            + "</script>" + Environment.NewLine 
            );
        }
    }
}
