// Client-side checks called by Nirvana.Web's validators (ClientValidationFunction) and by MasterPageBase's form (CanSubmit).
function nirvanaTest(pattern, args) { args.IsValid = args.Value == "" || pattern.test(args.Value.replace(/^\s+|\s+$/g, "")); }
function ValidateEmail(source, args) {
    args.IsValid = args.Value == "" || (!/\.\.|--|-_|_-|-\._|_\.-/.test(args.Value) &&
        /^[a-zA-Z0-9][\w\.\'-]*[\w\'-]@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]+$/.test(args.Value));
}
function ValidatePhone(source, args) { nirvanaTest(/^(\(\d{3,4}\)|\d{3,4}-?)?\d{7,8}(-\d{1,6})?$/, args); }
function ValidateMobilePhone(source, args) { args.Value = args.Value.replace(/ /g, ""); nirvanaTest(/^(\+?86)?1[3-9]\d{9}$/, args); }
function ValidateIdentityCard(source, args) {
    var v = args.Value.replace(/^\s+|\s+$/g, "");
    if (v == "") { args.IsValid = true; return; }
    if (!/^(\d{15}|\d{17}[\dXx])$/.test(v)) { args.IsValid = false; return; }
    var b = v.length == 15 ? "19" + v.substr(6, 6) : v.substr(6, 8);
    var d = new Date(+b.substr(0, 4), +b.substr(4, 2) - 1, +b.substr(6, 2));
    if (d.getMonth() != +b.substr(4, 2) - 1 || d.getDate() != +b.substr(6, 2) || d > new Date()) { args.IsValid = false; return; }
    if (v.length == 15) { args.IsValid = true; return; }
    var w = [7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2], s = 0;
    for (var i = 0; i < 17; i++) s += (+v.charAt(i)) * w[i];
    args.IsValid = "10X98765432".charAt(s % 11) == v.charAt(17).toUpperCase();
}
function ValidateAccount(source, args) {
    var v = args.Value.replace(/[ -]/g, "");
    if (v == "") { args.IsValid = true; return; }
    if (!/^\d{12,19}$/.test(v)) { args.IsValid = false; return; }
    var s = 0;
    for (var i = 0; i < v.length; i++) { var d = +v.charAt(v.length - 1 - i); if (i % 2 == 1 && (d *= 2) > 9) d -= 9; s += d; }
    args.IsValid = s % 10 == 0;
}
function ValidateRequiredCheckBox(source, args) {
    var c = document.getElementById(source.controltovalidate);
    args.IsValid = c != null && c.checked;
}
function ValidateRequiredDropDownList(source, args) {
    var c = document.getElementById(source.controltovalidate);
    args.IsValid = c != null && c.selectedIndex > (source.addemptyitem == "true" ? 0 : -1);
}
function ValidateRequiredRadioButtonList(source, args) {
    var list = document.getElementById(source.controltovalidate), inputs = list ? list.getElementsByTagName("input") : [], checked = -1;
    for (var i = 0; i < inputs.length; i++) if (inputs[i].checked) { checked = i; break; }
    args.IsValid = checked > (source.addemptyitem == "true" ? 0 : -1);
}
function CanSubmit() {
    if (typeof (Page_ClientValidate) == "function" && !Page_ClientValidate()) return false;
    if (window.nirvanaSubmitted) return false;
    window.nirvanaSubmitted = true;
    return true;
}
// GlobalizationBox: shows or hides the rows of the other languages (all but the first) and swaps the toggle image.
function ToggleGlobBox(tableId, imageId, expandUrl, collapseUrl) {
    var rows = document.getElementById(tableId).rows, image = document.getElementById(imageId);
    var hide = rows.length > 1 && rows[1].style.display != "none";
    for (var i = 1; i < rows.length; i++) rows[i].style.display = hide ? "none" : "";
    if (image) image.src = hide ? expandUrl : collapseUrl;
}
// GlobalizationBox: copies a translation into the languages that are still empty or hold the default translation.
function CopyTranslations(tableId, sourceId, defaultTranslation) {
    var text = document.getElementById(sourceId).value, inputs = document.getElementById(tableId).getElementsByTagName("input");
    for (var i = 0; i < inputs.length; i++)
        if (inputs[i].type == "text" && inputs[i].id != sourceId && (inputs[i].value == "" || inputs[i].value == defaultTranslation)) inputs[i].value = text;
}
