import os
ROOT='/work/wt/weboffice/003_EVTAVIA/Views'
SEND='''<pre id="out"></pre>
<script>
function send(url, body) { var x = new XMLHttpRequest(); x.open('POST', url); x.onload = function () { document.getElementById('out').textContent = x.responseText; }; x.send(body); return false; }
</script>'''
def form(action, fields, method='get', multipart=False, title=None):
    enc=' enctype="multipart/form-data"' if multipart else ''
    s='<form action="@Url.Action("%s")" method="%s"%s>\n' % (action, method, enc)
    s+='  <h3>%s</h3>\n' % (title or action)
    for f in fields:
        if isinstance(f, tuple): name, val = f
        else: name, val = f, ''
        if name=='file':
            s+='  <label>file <input type="file" name="file" /></label>\n'
        else:
            s+='  <label>%s <input name="%s" value="%s" /></label>\n' % (name, name, val)
    s+='  <button type="submit">%s</button>\n</form>\n' % ('OK')
    return s
def jsonform(action, sample, title=None):
    return ('<form onsubmit="return send(\'@Url.Action("%s")\', this.body.value)">\n  <h3>%s</h3>\n  <textarea name="body" rows="3" cols="60">%s</textarea>\n  <button type="submit">OK</button>\n</form>\n' % (action, title or action, sample))
def bag(names, data='ViewBag'):
    s='<dl>\n'
    for n in names:
        if data=='ViewBag': s+='  <dt>%s</dt><dd>@ViewBag.%s</dd>\n' % (n, n)
        else: s+='  <dt>%s</dt><dd>@ViewData["%s"]</dd>\n' % (n, n)
    return s+'</dl>\n'
def table(expr):
    return ('@{ var table = %s as System.Data.DataTable; }\n@if (table != null)\n{\n<table border="1">\n  <tr>@foreach (System.Data.DataColumn c in table.Columns) { <th>@c.ColumnName</th> }</tr>\n  @foreach (System.Data.DataRow r in table.Rows) { <tr>@foreach (var v in r.ItemArray) { <td>@v</td> }</tr> }\n</table>\n}\n' % expr)
def view(ctrl, action, title, body, send=False):
    d=os.path.join(ROOT, ctrl); os.makedirs(d, exist_ok=True)
    s='@{ Layout = null; }\n<!DOCTYPE html>\n<html>\n<head><meta charset="utf-8" /><title>%s</title></head>\n<body>\n<h2>%s</h2>\n' % (title, title)
    s+=body
    if send: s+=SEND+'\n'
    s+='</body>\n</html>\n'
    open(os.path.join(d, action+'.cshtml'),'w').write(s)
P=[('pagesize','20'),('page','0')]
S=[('selType','_pn'),'nameORcode']
# CommonSelector
cs='CommonSelector'
client=form('GetClientName', S+['parid']+P)+form('GetBackClientName',['parid']+P,'post')
view(cs,'ClientSelector','客户选择器',client)
view(cs,'ClientSelectorMore','客户选择器多选',client)
view(cs,'CustomerByLodeSelector','客户选择器',client)
user=form('GetUserListMore', S+P+['strWhere','act_ID','_fi'])
view(cs,'SalesmanSelector','业务员选择器',user)
view(cs,'SalesmanSelectorMore','业务员选择器多选',bag(['SalesmanList','sm_ID','SalesmanMark'])+'<p>act_ID: @ViewData["act_ID"]</p>\n'+user)
emp=form('GetEmployeeList', S+['parid']+P)
view(cs,'EmployeeSelector','员工选择器',bag(['em_ID'])+emp)
view(cs,'EmployeeSelectorMore','员工选择器多选',emp)
store=form('GetStore', S+['parid']+P)+form('GetStoreBack',['parid']+P)
view(cs,'StoreSelector','店铺选择器',bag(['cu_id'])+store)
view(cs,'StoreSelectorMore','店铺选择器多选',store)
br=form('GetBranch', S+['parid']+P)+form('GetBranchBack',['parid']+P)
view(cs,'BranchSelector','分公司选择器',br)
view(cs,'BranchSelectorMore','部门选择器',br)
pt=form('GetPtypeList', S+['parid']+P)+form('GetPtypeParid',['parid'])
view(cs,'CommoditySelector','商品选择器',pt)
view(cs,'CommoditySelectorMore','商品选择器多选',pt)
view(cs,'SelectorMore','商品选择器多选',pt)
og=form('GetOriginatorSList', S+P)
view(cs,'BrokerageSelector','物流选择器',og)
view(cs,'OriginatorSelector','物流选择器',og)
view(cs,'TagSelectorMore','标签选择器',bag(['sel']))
for a,t,l,b in [('BTypeClassSelector','客户分类选择器','GetBTypeClassList','GetBTypeClassBack'),('BTypeAreaSelector','客户地区选择器','GetBTypeAreaList','GetBTypeAreaBack'),('BTypeLevealSelector','客户级别选择器','GetBTypeLevealList','GetBTypeLevealBack')]:
    view(cs,a,t,form(l,S+['parid']+P)+form(b,['parid']+P))
view(cs,'BtypeLodeTemplateSelector','模板类型',bag(['BTypeCls']))
# Users
u='Users'
view(u,'Index','管理员','<p><a href="@Url.Action("AdminList")">AdminList</a></p>\n')
view(u,'AdminList','管理员列表',form('GetAdminList',P)+form('CancelAdmin',['id'],'post'))
adm=form('EditAdmin',['realname','sex','account','dept','status','id'],'post')+form('GetAdminModel',['id'])
view(u,'AdminEdit','编辑管理员',adm)
view(u,'AdminEditByRights','编辑管理员',adm)
# Boss
view('Boss','BossOneTable','报表', bag(['username','compid','com','rolename','title','hardware'])+
 '<form action="@Url.Action("GetData")" method="get">\n  <input type="hidden" name="username" value="@ViewBag.username" />\n  <input type="hidden" name="compid" value="@ViewBag.compid" />\n  <input type="hidden" name="com" value="@ViewBag.com" />\n  <input type="hidden" name="rolename" value="@ViewBag.rolename" />\n  <input type="hidden" name="title" value="@ViewBag.title" />\n  <input type="hidden" name="hardware" value="@ViewBag.hardware" />\n  <select name="type"><option value="">今天</option><option value="0">昨天</option><option value="1">30天</option><option value="2">90天</option></select>\n  <button type="submit">OK</button>\n</form>\n')
# DailyOffice
d='DailyOffice'
view(d,'DocumentManagement','文档管理',
 jsonform('GetDocumentList','{"url":"/"}')+jsonform('createFolderUrl','{"srcip":"folder"}')+jsonform('getContentUrl','{"url":"a.txt"}')+
 jsonform('removeUrl','{"deleteFile":[{"url":"","docType":"","type":"File"}]}')+form('downloadFileUrl',['fileName','oldName'])+
 form('downloadMultipleUrl',['docPath','filesPath'],'post'), True)
view(d,'MailList','邮件',bag(['MailList'])+form('GetMailList',[('page','1'),('pagesize','20')],'post')+form('DelMailList',['EmployeeID'],'post')+
 jsonform('ImportEmployee','{"items":[{"value":""}]}')+'<p><a href="@Url.Action("EditMailList")">EditMailList</a></p>\n', True)
view(d,'EditMailList','编辑邮件',bag(['MailID'])+form('SaveMailList',['spid','edeal','ewritti','imail','ercopy','ebcopy','tsubject','tmailtext','op_id','submittype','ee_code','ee_name','file'],'post',True))
view(d,'NotificationMessage','消息通知',form('GetMessageNotice',[('page','1'),('pagesize','20'),('isHaveBack','false'),'EmployeeID'])+
 jsonform('DelMessage','{"items":[""]}')+jsonform('SaveMessage','{"saveType":"","strTitle":"","id":"","names":[]}')+form('GetReciveUser',[])+
 '<p><a href="@Url.Action("UpdateNotificationMessage")">UpdateNotificationMessage</a></p>\n', True)
view(d,'UpdateNotificationMessage','消息已读','<p>OK</p>\n')
view(d,'UserRightList','用户权限列表',form('GetUserRightList',[('page','1'),('pagesize','20')],'post'))
view(d,'PushManget','推送管理',form('GetPhoneSerialNNumber',[],'post')+form('BinOrRelPhoneImie',['IMIE','TYPE','Deleted'],'post')+form('DelPhoneIMIE',['IMIE'],'post'))
# WLTManage
w='WLTManage'
view(w,'AttendanceSetting','考勤设置','<dl>\n@foreach (var item in ViewData) { <dt>@item.Key</dt><dd>@item.Value</dd> }\n</dl>\n'+form('AttendanceSetting',[],'post')+jsonform('SaveAttenTeam','{"att_type":"2","userID":"","teamID":[],"latitude":"","longitude":"","device_id":"","datalist":[]}'), True)
view(w,'MobileConfiguration','APP参数设置',bag(['ValueDesc','valueExpression','dictionary','codeSelect','fzLimit'])+table('ViewBag.ActKey')+form('UserConfiguration',[],'post')+jsonform('PriorityOrder','{"task":[{"order_id":""}]}'), True)
view(w,'WLTRightsSetting','权限设置',bag(['groupname','AllUserNameTable','SetGroupTable','GetFastSetRightsGroup'])+
 form('GetWLTRightsTableList',[('page','1'),('pagesize','20'),'groupname','VDExamineUTID','VDLookUserUTID'])+form('UpdateWLTRightsSetting',['IDList'],'post')+
 form('DeleteUser',[],'post')+form('FastRightsGroupSetting',[],'post'))
view(w,'WLTPriceRightsSetting','批发价格设置',bag(['RightsGroupID'])+form('GetPriceRightsList',[],'post')+form('UpdateWLTPriceRights',['ids'],'post'))
view(w,'WLTMessageRightsSetting','信息列表权限设置',bag(['IsFzLimit','RightsGroupID','IsClothing','IsDistribution'])+table('ViewBag.FastCommodities')+
 form('FastCommoditiesGroupSetting',['wl-user','wl-org'],'post')+form('GetWLTBankSelector',[('page','0'),('pagesize','20')]))
view(w,'WLTCopyRights','版权',bag(['wl-org','Name'],'ViewData')+form('GetWLTCopyRightsList',[('wl-org','@ViewData["wl-org"]')],'post')+
 form('SaveWLTCopyRights',['wl-role',('wl-org','@ViewData["wl-org"]'),'DeleteRights','CopyRights','ModifyPrice'],'post'))
view(w,'WLTStockOrEmpRights','仓储管理商品权限',bag(['EmpID','StockNumber','EmpCode','EmpName','DepID','DepName','StockCount','EmpCount']))
