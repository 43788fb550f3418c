/*
 * Drives the mall screens end to end by loading a wired scene against a started server, then
 * clicking through categories, goods lists, shops, detail and reviews, cart, check-out, buy-now,
 * my orders, rating and favourites. Each test asserts label texts, list rows, stored table rows
 * and outgoing payment or URL calls. Shared helpers do the common steps: Detail and ShopGoods open
 * a good or the first shop, More clones seed rows so lists overflow a page, and Rows reads a
 * list's labels in order. Tests that need a stored user call Login before Start, while SignIn
 * changes the live Person_Msg after Start.
 */
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>The mall: categories, goods, shops, goods dt and reviews, cart, orders, favourites.</summary>
public class MallTests : JobTest
{
	/// <summary>
	/// Each line names an object path, then component type names, then type.field=value settings. A
	/// value is either another path, so one component's field points at another object, or a
	/// literal, as in scfl_jz.leixing=水果. A leading ! marks objects such as list, dt and done that
	/// the tests expect GameObject.Find to miss until a click brings them up. Lines starting with #
	/// are section notes. The two check-out blocks come from Checkout, so the cart page (order) and
	/// the shop page (gwl) get the same address, payment and submit wiring.
	/// </summary>
	static readonly string Scene = @"
panduandenglu Person_Msg
quanjudizhi_xinxi diqu_xinxi diqu_xinxi.xianshixianqu=quanjudizhi_xinxi/Label
quanjudizhi_xinxi/Label UILabel
# mall home: categories, subcategories, the featured good, search
home/Button_fl BoxCollider jiazai_fenlei jiazai_fenlei.grid=home/UIGrid_zl jiazai_fenlei.tishi=home/tishi jiazai_fenlei.gg=home/gg jiazai_fenlei.jiazai=home/loading
home/UIGrid_zl UIGrid
home/tishi UILabel
home/gg
!home/loading
home/jz_xxfl jz_spxxfl jz_spxxfl.tishi=home/tishi jz_spxxfl.gg=home/gg jz_spxxfl.xianshi1=home/gg/fl jz_spxxfl.jiazai=home/loading
home/gg/fl/sc_zl
home/xiaogg UITexture scxc_singlegood scxc_singlegood.si_good=home/xiaogg
home/ss_input UIInput
home/jzts
home/Button_ss BoxCollider sousuo_scsp sousuo_scsp.shuru=home/ss_input sousuo_scsp.sc_zhuye=home sousuo_scsp.wplist=list sousuo_scsp.xzpx=list/xzpx sousuo_scsp.jzts=home/jzts
dao_goodslist dao_goodslist dao_goodslist.shangcheng_zhuye=home dao_goodslist.goods_list=list
# goods list with its sort menu
!list
list/jz_goods jz_goodslist jz_goodslist.grid=list/UIGrid_goods jz_goodslist.tishi=list/tishi jz_goodslist.xzpx=list/xzpx
list/jzgd_goods jzgd_goodslist jzgd_goodslist.grid=list/UIGrid_goods
list/UIGrid_goods UIGrid
list/tishi UILabel
list/back BoxCollider goodslist_shangchengzhuye goodslist_shangchengzhuye.shangchengzhuye=home goodslist_shangchengzhuye.Goodslist=list
list/Button_px BoxCollider dakai_zhpaixu dakai_zhpaixu.scrow_view=list/xzpx
list/xzpx
list/xzpx/xl BoxCollider sc_xlyx sc_xlyx.xzpx=list/xzpx sc_xlyx.jz=list/jz_goods sc_xlyx.jzgd=list/jzgd_goods
list/xzpx/js BoxCollider sc_jgshengxu sc_jgshengxu.xzpx=list/xzpx sc_jgshengxu.jz=list/jz_goods sc_jgshengxu.jzgd=list/jzgd_goods
list/xzpx/jj BoxCollider sc_jgjx sc_jgjx.xzpx=list/xzpx sc_jgjx.jz=list/jz_goods sc_jgjx.jzgd=list/jzgd_goods
dao_goodsdetail goodslist_detail goodslist_detail.goodslist=list goodslist_detail.detaile_ye=dt
# goods dt and its reviews
!dt
dt/goodsdetail_show gwcxianshi gwcxianshi.name=dt/name gwcxianshi.price=dt/price gwcxianshi.ps_price=dt/ps gwcxianshi.tupian=dt/pic gwcxianshi.pingjianame=dt/plname gwcxianshi.pj_content=dt/plcontent gwcxianshi.time=dt/pltime gwcxianshi.chankanhuoobu=dt/more gwcxianshi.xsjianjie=dt/jianjie
dt/name UILabel
dt/price UILabel
dt/ps UILabel
dt/pic UITexture
dt/plname UILabel
dt/plcontent UILabel
dt/pltime UILabel
dt/jianjie UILabel
dt/more BoxCollider UILabel scgood_pingjia scgood_pingjia.gooddetail=dt scgood_pingjia.pinglun=pl scgood_pingjia.tishi=dt/more
!pl
pl/jz_pllist jiazai_pingjia jiazai_pingjia.grid=pl/view/UIGrid_scpjxq jiazai_pingjia.panel=pl/view jiazai_pingjia.tishi=pl/tishi jiazai_pingjia.jiazai=pl/loading
pl/view UIPanel
pl/view/UIGrid_scpjxq UIGrid
pl/tishi UILabel
pl/loading
pl/back BoxCollider pingluxiangqing_good pingluxiangqing_good.plxq_ye=pl pingluxiangqing_good.good_ye=dt
# mall shops and a shop's goods
zhuye/Button_mall BoxCollider dao_shangcheng dao_shangcheng.zhuye=zhuye dao_shangcheng.shangchengye=shops
!shops
shops/jzsc_shops sc_jzshop sc_jzshop.grid=shops/view/UIGrid_scshop sc_jzshop.tishi=shops/tishi sc_jzshop.loading=shops/loading sc_jzshop.scrow=shops/view
shops/jzgd_scshops jzgdsc_shops jzgdsc_shops.grid=shops/view/UIGrid_scshop
shops/view UIPanel
shops/view/UIGrid_scshop UIGrid
shops/tishi UILabel
shops/loading
shops/Sprite_sxl UISprite
shops/Button_jlzj BoxCollider scdj_julizuijin scdj_julizuijin.ziji=shops/Button_jlzj/Label scdj_julizuijin.xlux=shops/Button_xuanze/Label scdj_julizuijin.canshuo=shops/jzsc_shops scdj_julizuijin.fljz=shops/fljz scdj_julizuijin.flxz=shops/fljz
shops/Button_jlzj/Label UILabel
shops/Button_xuanze BoxCollider dianjisc_ihelpyou dianjisc_ihelpyou.ziji=shops/Button_xuanze/Label dianjisc_ihelpyou.xlux=shops/Button_jlzj/Label dianjisc_ihelpyou.canshuo=shops/jzsc_shops dianjisc_ihelpyou.flxz=shops/fljz
shops/Button_xuanze/Label UILabel
!shops/fljz
shops/fljz/Button_all BoxCollider scfl_jz scfl_jz.fljz=shops/fljz
shops/fljz/Button_sg BoxCollider scfl_jz scfl_jz.leixing=水果 scfl_jz.fljz=shops/fljz
shops/search UIInput
shops/Button_search BoxCollider dianji_jzscshop dianji_jzscshop.shuru=shops/search dianji_jzscshop.flxz=shops/fljz
to_shopgoods to_shopgoods to_shopgoods.shop_list=shops to_shopgoods.goods_list=sg
!sg
sg/jzsc_goods jzsc_shopgoods jzsc_shopgoods.loading=sg/loading jzsc_shopgoods.tishi=sg/tishi jzsc_shopgoods.grid=sg/view/UIGrid_scgoods jzsc_shopgoods.scrow=sg/view
sg/jzgd_scgoods jzgdscgoods jzgdscgoods.grid=sg/view/UIGrid_scgoods
sg/view UIPanel
sg/view/UIGrid_scgoods UIGrid
sg/tishi UILabel
sg/loading
sg/bottom/count UILabel
sg/bottom/lab UILabel
sg/bottom/price UILabel
sg/Button_sc BoxCollider UISprite sc_shoucang sc_shoucang.scaixin=sg/Button_sc sc_shoucang.ziji=sg/Button_sc sc_shoucang.shop_id=sg/jzsc_goods sc_shoucang.sc_tishi=sg/sc_tishi sc_shoucang.scts_content=sg/sc_tishi
!sg/sc_tishi UILabel
to_goodsdetail dao_chanpinxiangqing dao_chanpinxiangqing.xiangqingye=dt dao_chanpinxiangqing.goods_list=sg
# cart
dt/Button_add BoxCollider add_ordercar add_ordercar.tishi=dt/addtishi
!dt/addtishi UILabel
dt/Button_gwc BoxCollider gwc_gwclist gwc_gwclist.gooddetail=dt gwc_gwclist.gwc=gwc gwc_gwclist.bianji=gwc/bianji/Label gwc_gwclist.jiesuan=gwc/bottom/jiesuan gwc_gwclist.shanchu=gwc/bottom/shanchu gwc_gwclist.zongjia=gwc/bottom/zongjia gwc_gwclist.zj=gwc/bottom/zongjia gwc_gwclist.jsuanshu=gwc/bottom/jiesuan
!gwc
gwc/jzgwc_list jzgwc_list jzgwc_list.grid=gwc/view/UIGrid_gwc jzgwc_list.xilaliebiao=gwc/view jzgwc_list.tishi=gwc/tishi
gwc/view UIPanel
gwc/view/UIGrid_gwc UIGrid
gwc/tishi UILabel
gwc/bottom jisuan_zongjia jisuan_zongjia.zongjiage=gwc/bottom/zongjia jisuan_zongjia.jiesuan=gwc/bottom/jiesuan
gwc/bottom/zongjia UILabel
gwc/bottom/jiesuan BoxCollider UILabel gwc_qujiesuan gwc_qujiesuan.gwc_list=gwc gwc_qujiesuan.toorder_list=order
!gwc/bottom/shanchu BoxCollider sc_gwc sc_gwc.tishi=gwc/tishi
gwc/bottom/all BoxCollider xuanze_all
gwc/bianji BoxCollider bianjiquanbu bianjiquanbu.zi=gwc/bianji/Label bianjiquanbu.jiesuan=gwc/bottom/jiesuan bianjiquanbu.shanchu=gwc/bottom/shanchu bianjiquanbu.zongjia=gwc/bottom/zongjia bianjiquanbu.zongjiage=gwc/bottom/zongjia
gwc/bianji/Label UILabel
gwc/back BoxCollider gwc_goodslist gwc_goodslist.gwc=gwc gwc_goodslist.goodlist=sg
# check-out: from the cart, and from a shop's goods with address, payment, submit and call
!order
order/jz_orderlist jz_orderlist jz_orderlist.xilaliebiao=order/view jz_orderlist.grid=order/view/UIGrid_ordercar jz_orderlist.name=order/Button_xuanze/name jz_orderlist.tel=order/Button_xuanze/tel jz_orderlist.address=order/Button_xuanze/address jz_orderlist.sjr=order/Button_xuanze/sjr jz_orderlist.xinxi=order/Button_xuanze
order/view UIPanel
order/view/UIGrid_ordercar UIGrid
" + Checkout("order", "addr2") + @"
sg/Button_js BoxCollider jiesuanshopgoods jiesuanshopgoods.goodlist=sg jiesuanshopgoods.gwl_list=gwl
!gwl
gwl/jz_orderlist jiazai_gwllist jiazai_gwllist.xilaliebiao=gwl/view jiazai_gwllist.grid=gwl/view/UIGrid_ordercar jiazai_gwllist.name=gwl/Button_xuanze/name jiazai_gwllist.tel=gwl/Button_xuanze/tel jiazai_gwllist.address=gwl/Button_xuanze/address jiazai_gwllist.sjr=gwl/Button_xuanze/sjr jiazai_gwllist.xinxi=gwl/Button_xuanze jiazai_gwllist.bohaogn=gwl/Button_call jiazai_gwllist.hdfk=gwl/hdfk jiazai_gwllist.zfbzf=gwl/zfbzf jiazai_gwllist.wxzf=gwl/wxzf jiazai_gwllist.zffs=gwl/tijiao_order
gwl/view UIPanel
gwl/view/UIGrid_ordercar UIGrid
" + Checkout("gwl", "addr") + @"
gwl/Button_call BoxCollider scxianshi_calltel scxianshi_calltel.aaa=gwl/call
!gwl/call
gwl/call/ok BoxCollider sc_calltel sc_calltel.aaa=gwl/jz_orderlist sc_calltel.dhgn=gwl/call
gwl/call/no BoxCollider scqx_calltel scqx_calltel.aaa=gwl/call
!done
addr/back BoxCollider gwc_dizhiguanli_tjdd gwc_dizhiguanli_tjdd.dizhiguanli=addr gwc_dizhiguanli_tjdd.tjdd=gwl
# buy now
dt/Button_ljgm BoxCollider dianji_ljgm dianji_ljgm.good_detail=dt dianji_ljgm.gmy=buy dianji_ljgm.zheli=dt/goodsdetail_show
!buy
buy/xinshi_dingdan dingdanxinshi dingdanxinshi.sp_name=buy/name dingdanxinshi.sp_price=buy/price dingdanxinshi.count=buy/count dingdanxinshi.peisongf=buy/ps dingdanxinshi.u_name=buy/u_name dingdanxinshi.u_tel=buy/u_tel dingdanxinshi.u_address=buy/u_address dingdanxinshi.u_beizhu=buy/u_beizhu dingdanxinshi.js_count=buy/js_count dingdanxinshi.zj=buy/zj dingdanxinshi.tu_pic=buy/pic
buy/name UILabel
buy/price UILabel
buy/count UILabel
buy/ps UILabel
buy/js_count UILabel
buy/zj UILabel
buy/pic UITexture
buy/u_name UIInput
buy/u_tel UIInput
buy/u_address UIInput
buy/u_beizhu UIInput
!buy/tishi UILabel
buy/jian BoxCollider sl_js sl_js.hejijia=buy/zj sl_js.XS_count=buy/count sl_js.count=buy/js_count sl_js.XINXI=buy/xinshi_dingdan sl_js.tishi=buy/tishi
buy/jia BoxCollider sl_zengjia sl_zengjia.hejijia=buy/zj sl_zengjia.XS_count=buy/count sl_zengjia.count=buy/js_count sl_zengjia.XINXI=buy/xinshi_dingdan
buy/tijiao BoxCollider tijiaodingdan tijiaodingdan.u_name=buy/u_name tijiaodingdan.U_tel=buy/u_tel tijiaodingdan.U_address=buy/u_address tijiaodingdan.beizhu=buy/u_beizhu tijiaodingdan.count=buy/js_count tijiaodingdan.xinxi=buy/xinshi_dingdan tijiaodingdan.tishi=buy/tishi tijiaodingdan.zheye=buy tijiaodingdan.list_ye=list tijiaodingdan.ziji=buy/tijiao
# my mall orders, their goods, bought goods, rating a good
grzx/Button_scyg BoxCollider grzxscyg_yglist grzxscyg_yglist.grzx=grzx grzxscyg_yglist.sc_yglist=yg grzxscyg_yglist.tishi=grzx/tishi
!grzx/tishi UILabel
grzx/Button_ygall BoxCollider grzx_shangchengyigou grzx_shangchengyigou.grzx=grzx grzx_shangchengyigou.shangchengyg=ygall
!ygall
ygall/view/UIGrid_scgoodspayd UIGrid
ygall/Button_ygsp BoxCollider sc_padejzgd
ygall/Button_ygsp/Label UILabel
!yg
yg/Button_psz BoxCollider disc_psz disc_psz.ziji=yg/Button_psz/Label disc_psz.qita=yg/Button_ysd/Label disc_psz.jz=yg/jz_oderlist disc_psz.jzgd=jzgd_list
yg/Button_psz/Label UILabel
yg/Button_ysd BoxCollider djsc_ysongda djsc_ysongda.ziji=yg/Button_ysd/Label djsc_ysongda.qita=yg/Button_psz/Label djsc_ysongda.jz=yg/jz_oderlist djsc_ysongda.jzgd=jzgd_list
yg/Button_ysd/Label UILabel
yg/jz_oderlist jz_userorder jz_userorder.tishi=yg/tishi jz_userorder.grid=yg/view/UIGrid_scorders jz_userorder.scroe_view=yg/view jz_userorder.zzjz=yg/loading
yg/view UIPanel
yg/view/UIGrid_scorders UIGrid
yg/tishi UILabel
yg/loading
jzgd_list jzgd_userorder scyg_jzgd jzgd_userorder.grid=yg/view/UIGrid_scorders scyg_jzgd.grid=ygall/view/UIGrid_scgoodspayd
to_xq scoderto_xiangqing scoderto_xiangqing.xiangqingye=ygsp scoderto_xiangqing.scoderlist=yg
!ygsp
ygsp/jz_googlist jiaza_yggoods jiaza_yggoods.tishi=ygsp/tishi jiaza_yggoods.grid=ygsp/view/UIGrid_scgoodspayd jiaza_yggoods.scroe_view=ygsp/view jiaza_yggoods.zzjz=ygsp/loading
ygsp/view UIPanel
ygsp/view/UIGrid_scgoodspayd UIGrid
ygsp/tishi UILabel
ygsp/loading
qupinglun dao_pinglun dao_pinglun.pinglunye=pj dao_pinglun.scyglist=ygsp
!pj
pj/x4 BoxCollider scsp_df scsp_df.a1=pj/a1 scsp_df.a2=pj/a2 scsp_df.a3=pj/a3 scsp_df.a4=pj/a4 scsp_df.a5=pj/a5 scsp_df.fenshushuoming=pj/sm scsp_df.fenshu=fore scsp_df.tijiao=pj/Button_stijiao
pj/a1 UILabel
pj/a2 UILabel
pj/a3 UILabel
pj/a4 UILabel
pj/a5 UILabel
pj/sm UILabel
pj/Button_stijiao BoxCollider sc_goodspltj sc_goodspltj.neirong=pj/input sc_goodspltj.tishi=pj/tishi sc_goodspltj.ply=pj sc_goodspltj.fanhuiye=ygsp
pj/input UIInput
!pj/tishi UILabel
# mall favourites; the mall tab's paging object answers the load-more row of the takeout twin
fav/Button_scsc BoxCollider djjz_scsc djjz_scsc.wm_l=fav/wm_l djjz_scsc.sc_l=fav/sc_l djjz_scsc.wm_list=fav/wm djjz_scsc.shangcheng_list=fav/mall
fav/wm_l UILabel
fav/sc_l UILabel
fav/wm
!fav/mall
fav/mall/jzsc_sc sc_scsj sc_scsj.grid=fav/mall/view/UIGrid_scsc sc_scsj.scrow=fav/mall/view sc_scsj.tishi=fav/mall/tishi sc_scsj.chushihua=fav/mall/wmsc_jzgd sc_scsj.zhengzaijiazai=fav/mall/loading
fav/mall/wmsc_jzgd scsc_jzgd scsc_jzgd.grid=fav/mall/view/UIGrid_scsc
fav/mall/view UIPanel
fav/mall/view/UIGrid_scsc UIGrid
!fav/mall/tishi UILabel
fav/mall/loading
shoucang_goodslist shoucang_goodslist shoucang_goodslist.sc_list=fav shoucang_goodslist.goods_list=sg
";

	/// <summary>An order page's address chooser, payment choices and submit, and its address page.</summary>
	static string Checkout(string page, string addr)
	{
		// The interpolated verbatim string puts page and addr into each path. Called with
		// ("order", "addr2") and ("gwl", "addr"), it gives two independent address pages, each of
		// whose querendizhi returns to its own order page through gwc_listye. Only addr also gets
		// a back button, which is defined in Scene and leads to gwl.
		return $@"
{page}/Button_xuanze BoxCollider dk_gwcxz dk_gwcxz.gwclist={page} dk_gwcxz.addresschoice={addr} dk_gwcxz.u_name={page}/Button_xuanze/name dk_gwcxz.u_tel={page}/Button_xuanze/tel dk_gwcxz.u_address={page}/Button_xuanze/address dk_gwcxz.xs_lavle={page}/Button_xuanze/sjr
{page}/Button_xuanze/name UILabel
{page}/Button_xuanze/tel UILabel
{page}/Button_xuanze/address UILabel
{page}/Button_xuanze/sjr UILabel
{page}/hdfk BoxCollider UISprite sc_smps sc_smps.hdfk={page}/hdfk sc_smps.wxzf={page}/wxzf sc_smps.zfbzf={page}/zfbzf sc_smps.aaa={page}/tijiao_order
{page}/wxzf BoxCollider UISprite sc_wxzf sc_wxzf.hdfk={page}/hdfk sc_wxzf.wxzf={page}/wxzf sc_wxzf.zfbzf={page}/zfbzf sc_wxzf.aaa={page}/tijiao_order
{page}/zfbzf BoxCollider UISprite sc_zfbzf sc_zfbzf.hdfk={page}/hdfk sc_zfbzf.wxzf={page}/wxzf sc_zfbzf.zfbzf={page}/zfbzf sc_zfbzf.aaa={page}/tijiao_order
{page}/tijiao_order BoxCollider gwclist_tijiao gwclist_tijiao.xinxi={page}/Button_xuanze gwclist_tijiao.tishi={page}/tishi gwclist_tijiao.zheliye={page} gwclist_tijiao.zijide={page}/tijiao_order gwclist_tijiao.chenggongye=done
!{page}/tishi UILabel
!{addr}
{addr}/Button_sure BoxCollider querendizhi querendizhi.xuanzeye={addr} querendizhi.gwc_listye={page} querendizhi.tishi={addr}/tishi querendizhi.in_tel={addr}/tel querendizhi.in_address={addr}/address querendizhi.in_beizhu={addr}/beizhu
{addr}/tel UIInput
{addr}/address UIInput
{addr}/beizhu UIInput
!{addr}/tishi UILabel
";
	}

	/// <summary>
	/// Shared set-up: start the server, build the scene, then run frames until nothing is pending.
	/// This way the first assertion sees a settled scene.
	/// </summary>
	void Start()
	{
		StartServer();
		Load(Scene);
		Player.RunUntilIdle();
	}

	/// <summary>
	/// Writes the stored person record, so tests call it before Start. The password and region
	/// values are fixed for every user.
	/// </summary>
	void Login(string user) { WritePerson(user, "pw", "河南省", "许昌市", "魏都区"); }

	/// <summary>The user signs in while the app runs (the login screen's part).</summary>
	static void SignIn(string user)
	{
		// Marks the live Person_Msg as signed in without going through a login screen. The tests
		// use it after Start to turn a signed-out state into a signed-in one.
		Get<Person_Msg>("panduandenglu").shifoudenglu = true;
		Get<Person_Msg>("panduandenglu").username = user;
	}

	/// <summary>
	/// Sets the UIInput value directly rather than simulating key presses.
	/// </summary>
	static void Type(string path, string value) { Get<UIInput>(path).value = value; }

	/// <summary>Searches goods on the mall home and opens the first one's detail.</summary>
	static void Detail(string search)
	{
		// Searches through the home input and Button_ss, which reveal the list page.
		Type("home/ss_input", search);
		Click("home/Button_ss");
		// Opens the first result row. This relies on the search text matching the wanted good
		// first.
		Click("UIGrid_goods/item1");
	}

	/// <summary>Opens the first mall shop's goods (惠民超市).</summary>
	static void ShopGoods()
	{
		Click("zhuye/Button_mall");
		// item1 is the first shop row, which the shop tests show as 惠民超市.
		Click("UIGrid_scshop/item1");
	}

	/// <summary>The user's orders in a state, as ShopOrderList answers them.</summary>
	static string Orders(string user, string status)
	{
		// Asks the server's ShopOrderList for page 1, with up to 20 orders, newest 订单ID first. It
		// returns the raw response text, so callers test it with Contains.
		return Post("Type", "ShopOrderList", "Key", "k", "Uid", user, "Status", status, "Field", "订单ID", "OrderType", "Desc", "Page", "1", "PageSize", "20");
	}

	/// <summary>Adds n copies of a seed row with new ids and titles (prefix + number) to a table.</summary>
	void More(string table, string key, string id, string title, int n, params (string k, string v)[] set)
	{
		// The seed row is the first one whose key column equals id. LINQ First throws if there is
		// none.
		var row = store.Table(table).First(r => (string)r[key] == id);
		for (int i = 1; i <= n; i++)
		{
			// Each copy is a deep clone, so changing it leaves the seed row untouched.
			var c = row.DeepClone().AsObject();
			// The suffix has two digits. For example, id g2 with n = 14 gives g201 … g214, and
			// title 牛奶 gives 牛奶01 … 牛奶14.
			c[key] = id + i.ToString("00");
			c[title] = (string)row[title] + i.ToString("00");
			// The optional set pairs overwrite the same columns in every copy, such as 价格 = 2 on
			// all cloned goods.
			foreach (var (k, v) in set) c[k] = v;
			// Copies go after the existing rows, so lists that keep table order show them after
			// the seed.
			store.Table(table).Add(c);
		}
	}

	/// <summary>The labels of a list's rows, in order.</summary>
	static string[] Rows(string grid, string label)
	{
		// The grid is named without a page prefix, for example UIGrid_goods.
		var t = Go(grid).transform;
		// Walks the grid's children in order and looks up the label child on each one. Children
		// without that child, such as load-more rows, are dropped, so the result counts only real
		// rows.
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).Find(label)).Where(l => l != null).Select(l => l.GetComponent<UILabel>().text).ToArray();
	}

	/// <summary>
	/// The first category is highlighted in red and its subcategories and featured good are loaded.
	/// Choosing the second category clears that highlight and swaps in its subcategories, whose
	/// first row carries category id 2 and subcategory id 21.
	/// </summary>
	[Fact]
	public void MA1_CategoriesSubcategoriesAndTheFeaturedGood()
	{
		Start();
		Click("home/Button_fl");

		Assert.Equal(new[] { "食品", "日用" }, Rows("UIGrid_zl", "Label"));
		Assert.Equal(Color.red, Get<UISprite>("UIGrid_zl/item1/yred").color);
		Assert.Equal(new[] { "零食", "饮料" }, Rows("sc_zl", "Label"));
		Assert.Equal("零食", Get<scxc_singlegood>("home/xiaogg").flname);
		Assert.NotNull(Get<UITexture>("home/xiaogg").mainTexture);

		Click("UIGrid_zl/item2");
		Assert.Equal(Color.white, Get<UISprite>("UIGrid_zl/item1/yred").color);
		Assert.Equal(new[] { "洗护", "厨具" }, Rows("sc_zl", "Label"));
		Assert.Equal((2, 21), (Get<click_xxfl>("sc_zl/xxfl1").dflid, Get<click_xxfl>("sc_zl/xxfl1").xxfl_id));
		NoErrors();
	}

	/// <summary>
	/// Clearing goodstypes gives the empty hint, and offline gives the network hint with gg hidden.
	/// Player.Click returns whether the click landed, and frames are then stepped one by one (at
	/// most 30) until the grid fills. This catches home/gg while the load is still in progress,
	/// before RunUntilIdle finishes it.
	/// </summary>
	[Fact]
	public void MA1_EmptyAndNoNetworkShowTheirHintsAndALaterLoadShowsTheLists()
	{
		Start();
		var types = store.Table("goodstypes").ToList();
		store.Table("goodstypes").Clear();
		Click("home/Button_fl");
		Assert.Equal("暂无信息", Text("home/tishi"));

		Player.Offline = true;
		Click("home/Button_fl");
		Assert.Equal("网络错误", Text("home/tishi"));
		Assert.False(Go("home").transform.Find("gg").gameObject.activeSelf);
		Player.Offline = false;
		store.Table("goodstypes").AddRange(types);
		Assert.True(Player.Click(Go("home/Button_fl")));
		for (int f = 0; f < 30 && Go("UIGrid_zl").transform.childCount == 0; f++) Player.Frame();
		Assert.NotNull(GameObject.Find("home/gg"));
		Player.RunUntilIdle();
		Assert.Equal(new[] { "零食", "饮料" }, Rows("sc_zl", "Label"));

		// An offline subcategory load hides gg. Once back online, the same click shows 洗护 and 厨具.
		Player.Offline = true;
		Click("UIGrid_zl/item2");
		Assert.Null(GameObject.Find("home/gg"));
		Player.Offline = false;
		Click("UIGrid_zl/item2");
		Assert.Equal(new[] { "洗护", "厨具" }, Rows("sc_zl", "Label"));
		NoErrors();
	}

	/// <summary>
	/// Fourteen copies of g2 at price 2 with 已售 1 push the subcategory over one page. The first
	/// page shows 15 rows, and load-more adds the last two (牛奶14 and 鲜榨果汁), for 17 in all, after
	/// which the load-more row is gone.
	/// </summary>
	[Fact]
	public void MA2_GoodsOfASubcategorySortedSearchedAndLoadMore()
	{
		Start();
		More("goods", "产品ID", "g2", "标题", 14, ("价格", "2"), ("已售", "1"));
		Click("home/Button_fl");
		Click("sc_zl/xxfl2");
		Assert.Null(GameObject.Find("home"));
		var names = Rows("UIGrid_goods", "name");
		Assert.Equal(15, names.Length);
		Assert.Equal(new[] { "可乐", "牛奶", "牛奶01" }, names.Take(3));
		Assert.Equal(("￥：3", "已售：300", "已售：0"), (Text("UIGrid_goods/item1/price"), Text("UIGrid_goods/item1/Label"), Text("UIGrid_goods/item2/Label")));
		Assert.NotNull(Get<UITexture>("UIGrid_goods/item1/pic").mainTexture);

		Click("UIGrid_goods/sj_jzgd");
		Assert.Equal(new[] { "牛奶14", "鲜榨果汁" }, Rows("UIGrid_goods", "name").Skip(15));
		Assert.Null(GameObject.Find("sj_jzgd"));

		// Each sort entry reloads the list and closes the xzpx menu. After jj, 鲜榨果汁 comes first;
		// after xl, 可乐 then 鲜榨果汁; after js, a ￥：2 copy comes first.
		Click("list/Button_px");
		Click("list/xzpx/jj");
		Assert.Equal("鲜榨果汁", Rows("UIGrid_goods", "name")[0]);
		Assert.False(Go("list").transform.Find("xzpx").gameObject.activeSelf);
		Click("list/Button_px");
		Click("list/xzpx/xl");
		Assert.Equal(new[] { "可乐", "鲜榨果汁" }, Rows("UIGrid_goods", "name").Take(2));
		Click("list/Button_px");
		Click("list/xzpx/js");
		Assert.Equal("￥：2", Text("UIGrid_goods/item1/price"));

		Click("list/back");
		// The padded search text still finds 坚果礼盒 alone, so the surrounding spaces do not block
		// the match.
		Type("home/ss_input", " 坚果 ");
		Click("home/Button_ss");
		Assert.Equal(new[] { "坚果礼盒" }, Rows("UIGrid_goods", "name"));
		NoErrors();
	}

	/// <summary>
	/// A search with no match leaves the list empty and shows 暂无信息. A sort made offline shows the
	/// list's own longer network hint, which differs from the home page's.
	/// </summary>
	[Fact]
	public void MA2_NothingFoundAndNoNetwork()
	{
		Start();
		Type("home/ss_input", "火星");
		Click("home/Button_ss");
		Assert.Equal("暂无信息", Text("list/tishi"));
		Assert.Empty(Rows("UIGrid_goods", "name"));

		Player.Offline = true;
		Click("list/Button_px");
		Click("list/xzpx/js");
		Assert.Equal("网络错误，请检查网络", Text("list/tishi"));
		NoErrors();
	}

	/// <summary>
	/// DEVICE_LOCATION is set to 34.03,113.83 before Start, and the distance texts asserted below
	/// are checked under it. Fifteen copies of shop 502 give 17 shops: the first page holds 15, and
	/// Skip(15) after load-more leaves 鲜果坊14 and 鲜果坊15.
	/// </summary>
	[Fact]
	public void MA3_ShopsByCategoryRecommendedNearestAndAShopsGoods()
	{
		Environment.SetEnvironmentVariable("DEVICE_LOCATION", "34.03,113.83");
		Start();
		More("mallshops", "商家ID", "502", "店名", 15);
		More("goods", "产品ID", "g4", "标题", 12);
		Click("zhuye/Button_mall");
		var shops = Rows("UIGrid_scshop", "dianming");
		Assert.Equal(15, shops.Length);
		Assert.Equal(new[] { "惠民超市", "鲜果坊" }, shops.Take(2));
		Assert.Equal(("200米以内", "商家30元起送", "3公里以内", "商家0元起送"), (Text("UIGrid_scshop/item1/diqu"), Text("UIGrid_scshop/item1/hd"), Text("UIGrid_scshop/item2/diqu"), Text("UIGrid_scshop/item2/hd")));
		Assert.NotNull(Get<UITexture>("UIGrid_scshop/item1/UItex").mainTexture);
		Click("UIGrid_scshop/jzgd_shops");
		Assert.Equal(new[] { "鲜果坊14", "鲜果坊15" }, Rows("UIGrid_scshop", "dianming").Skip(15));

		// Button_xuanze narrows the list to 惠民超市. Button_jlzj opens fljz, and the 水果 entry puts
		// its name on the button, lists 鲜果坊 first and closes fljz. A name search for 惠民 returns
		// only 惠民超市.
		Click("shops/Button_xuanze");
		Assert.Equal(new[] { "惠民超市" }, Rows("UIGrid_scshop", "dianming"));
		Click("shops/Button_jlzj");
		Click("shops/fljz/Button_sg");
		Assert.Equal(("水果", "鲜果坊"), (Text("shops/Button_jlzj/Label"), Rows("UIGrid_scshop", "dianming")[0]));
		Assert.Null(GameObject.Find("shops/fljz"));
		Type("shops/search", "惠民");
		Click("shops/Button_search");
		Assert.Equal(new[] { "惠民超市" }, Rows("UIGrid_scshop", "dianming"));

		// Opening a shop hides shops. The twelve g4 copies push its goods past one page, so
		// Skip(15) after load-more leaves only 薯片. The goods loader keeps the shop's user name
		// mall_a.
		Click("UIGrid_scshop/item1");
		Assert.Null(GameObject.Find("shops"));
		var goods = Rows("UIGrid_scgoods", "name");
		Assert.Equal(new[] { "可乐", "洗发水", "洗发水01" }, goods.Take(3));
		Assert.Equal(("￥：3", "已售：300"), (Text("UIGrid_scgoods/item1/price"), Text("UIGrid_scgoods/item1/Label")));
		Assert.NotNull(Get<UITexture>("UIGrid_scgoods/item1/pic").mainTexture);
		Click("UIGrid_scgoods/jzgd_shops");
		Assert.Equal(new[] { "薯片" }, Rows("UIGrid_scgoods", "name").Skip(15));
		Assert.Equal("mall_a", Get<jzsc_shopgoods>("sg/jzsc_goods").shop_uname);
		NoErrors();
	}

	/// <summary>
	/// A shop search with no match shows 暂无信息, and a filter made offline shows 网络错误. After
	/// reloading online, an emptied goods table makes the first shop's page show 暂无信息.
	/// </summary>
	[Fact]
	public void MA3_NoShopNoGoodsAndNoNetwork()
	{
		Start();
		Click("zhuye/Button_mall");
		Type("shops/search", "火星");
		Click("shops/Button_search");
		Assert.Equal("暂无信息", Text("shops/tishi"));
		Player.Offline = true;
		Click("shops/Button_xuanze");
		Assert.Equal("网络错误", Text("shops/tishi"));

		Player.Offline = false;
		Click("shops/Button_xuanze");
		store.Table("goods").Clear();
		Click("UIGrid_scshop/item1");
		Assert.Equal("暂无信息", Text("sg/tishi"));
		NoErrors();
	}

	/// <summary>
	/// A good opened from a shop shows only its newest review (demo_user, 不错). 薯片 reached by search
	/// also shows its description, picture and review time. dt/more opens all reviews newest first
	/// with star strings, and pl/back returns to the same good.
	/// </summary>
	[Fact]
	public void MA4_GoodsDetailWithItsNewestReviewAndAllReviews()
	{
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item1");
		Assert.Null(GameObject.Find("sg"));
		Assert.Equal(("可乐", "￥：3", "商家配送费￥：5", "demo_user", "不错"), (Text("dt/name"), Text("dt/price"), Text("dt/ps"), Text("dt/plname"), Text("dt/plcontent")));

		Detail("薯片");
		Assert.Null(GameObject.Find("list"));
		Assert.Equal(("薯片", "￥：6.5", "商家配送费￥：5", "简介：原味薯片"), (Text("dt/name"), Text("dt/price"), Text("dt/ps"), Text("dt/jianjie")));
		Assert.NotNull(Get<UITexture>("dt/pic").mainTexture);
		Assert.Equal(("lily", "有点咸", "2026/5/3 9:30:00", "点击查看更多评论"), (Text("dt/plname"), Text("dt/plcontent"), Text("dt/pltime"), Text("dt/more")));

		Click("dt/more");
		Assert.Null(GameObject.Find("dt"));
		Assert.Equal(new[] { "lily", "demo_user" }, Rows("UIGrid_scpjxq", "name"));
		Assert.Equal(new[] { "★★★☆☆", "★★★★★" }, Rows("UIGrid_scpjxq", "dengji"));
		Assert.Equal(new[] { "有点咸", "很好吃" }, Rows("UIGrid_scpjxq", "content"));
		Click("pl/back");
		Assert.Equal("薯片", Text("dt/name"));
		Assert.Null(GameObject.Find("pl"));
		NoErrors();
	}

	/// <summary>
	/// 洗发水 has no reviews, so dt/more shows 暂无评论 and clicking it does not open pl. Offline, the
	/// review page shows 暂无评价 with no rows. The route back through the cart's back button lands on
	/// sg, and 薯片 opened offline shows 网络错误 under the review line.
	/// </summary>
	[Fact]
	public void MA4_NoReviewsAndNoNetwork()
	{
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item2");
		Assert.Equal(("洗发水", "暂无评论", ""), (Text("dt/name"), Text("dt/more"), Text("dt/plname")));
		Click("dt/more");
		Assert.Null(GameObject.Find("pl"));

		Detail("可乐");
		Player.Offline = true;
		Click("dt/more");
		Assert.Equal("暂无评价", Text("pl/tishi"));
		Assert.Empty(Rows("UIGrid_scpjxq", "name"));
		Click("pl/back");
		Click("dt/Button_gwc");
		Click("gwc/back");
		Click("UIGrid_scgoods/item4");
		Assert.Equal(("薯片", "网络错误", ""), (Text("dt/name"), Text("dt/more"), Text("dt/plname")));
		NoErrors();
	}

	/// <summary>
	/// In the shop list, two jia on 可乐 and one on 薯片 give count 3 and 3 + 3 + 6.5 = 12.5. One jian
	/// on 薯片 hides its count and leaves 2 items at 6. Adding 可乐 twice is refused the second time,
	/// while 薯片 is added.
	/// </summary>
	[Fact]
	public void MA5_MA6_CartAddCountsSelectEditDeleteTotalsAndCheckout()
	{
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item1/jia");
		Click("UIGrid_scgoods/item1/jia");
		Click("UIGrid_scgoods/item4/jia");
		Assert.Equal(("2", "3", "12.5"), (Text("UIGrid_scgoods/item1/shuliang"), Text("sg/bottom/count"), Text("sg/bottom/price")));
		Click("UIGrid_scgoods/item4/jian");
		Assert.Null(GameObject.Find("UIGrid_scgoods/item4/shuliang"));
		Assert.Equal(("2", "6"), (Text("sg/bottom/count"), Text("sg/bottom/price")));

		Click("UIGrid_scgoods/item1");
		Click("dt/Button_add");
		Click("dt/Button_add");
		Assert.Equal("购物车已存在该商品", Text("dt/addtishi"));
		Detail("薯片");
		Click("dt/Button_add");
		Assert.Equal("加入购物车成功", Text("dt/addtishi"));

		// Nothing starts selected (结算（0）). Selecting 可乐 gives 总价 3 and 结算（1）. In edit mode, two
		// jia and one jian leave 可乐 at 2 with the edit label showing 完成. Leaving edit mode gives 3
		// × 2 = 6, and select-all gives 6 + 6.5 = 12.5 for 2 rows. Pressing all again clears every
		// selection, so the total is 0 and the toggle returns to white.
		Click("dt/Button_gwc");
		Assert.Equal(new[] { "可乐", "薯片" }, Rows("UIGrid_gwc", "name"));
		Assert.Equal(("￥ 6.5", "x 1", "结算（0）"), (Text("UIGrid_gwc/item2/price"), Text("UIGrid_gwc/item2/xianshi_count"), Text("gwc/bottom/jiesuan")));
		Click("UIGrid_gwc/item1/xuanze");
		Assert.Equal(("总价￥：3", "结算（1）"), (Text("gwc/bottom/zongjia"), Text("gwc/bottom/jiesuan")));
		Click("gwc/bianji");
		Click("UIGrid_gwc/item1/jia");
		Click("UIGrid_gwc/item1/jia");
		Click("UIGrid_gwc/item1/jian");
		Assert.Equal(("x 2", "2", "完成"), (Text("UIGrid_gwc/item1/xianshi_count"), Text("UIGrid_gwc/item1/shuliang"), Text("gwc/bianji/Label")));
		Click("gwc/bianji");
		Assert.Equal("总价￥：6", Text("gwc/bottom/zongjia"));
		Click("gwc/bottom/all");
		Assert.Equal(("总价￥：12.5", "结算（2）"), (Text("gwc/bottom/zongjia"), Text("gwc/bottom/jiesuan")));
		Click("gwc/bottom/all");
		Assert.Equal(("总价￥：0", Color.white), (Text("gwc/bottom/zongjia"), Get<UIButton>("UIGrid_gwc/item1/xuanze").defaultColor));

		// Deleting the selected 薯片 in edit mode also rewrites goods.xml under data. That file then
		// holds only 可乐 with count 2 and fee 5.
		Click("UIGrid_gwc/item2/xuanze");
		Click("gwc/bianji");
		Click("gwc/bottom/shanchu");
		Assert.Equal(new[] { "可乐" }, Rows("UIGrid_gwc", "name"));
		var cart = System.Xml.Linq.XDocument.Load(Path.Combine(data, "goods.xml"));
		Assert.Equal(new[] { "可乐 2 5" }, cart.Root.Elements("good").Select(g => g.Element("good_name").Value + " " + g.Element("count").Value + " " + g.Element("peisongfei").Value));

		// The second bianji click leaves edit mode before selecting 可乐 and checking out. The order
		// page lists 可乐 at ￥：3, x 2, with fee ￥：5.
		Click("gwc/bianji");
		Click("UIGrid_gwc/item1/xuanze");
		Click("gwc/bottom/jiesuan");
		Assert.Null(GameObject.Find("gwc"));
		Assert.Equal(new[] { "可乐" }, Rows("UIGrid_ordercar", "name"));
		Assert.Equal(("￥：3", "x 2", "￥：5"), (Text("UIGrid_ordercar/gwc_order1/price"), Text("UIGrid_ordercar/gwc_order1/count"), Text("UIGrid_ordercar/gwc_order1/peisongfei")));
		NoErrors();
	}

	/// <summary>
	/// An unused cart shows 购物车为空, and so does a cart whose only row was deleted. 结算 with nothing
	/// left does not open the order page.
	/// </summary>
	[Fact]
	public void MA5_MA6_EmptyCartAndNothingToCheckOut()
	{
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item1");
		Click("dt/Button_gwc");
		Assert.Equal("购物车为空", Text("gwc/tishi"));
		Click("gwc/back");
		Click("UIGrid_scgoods/item1");
		Click("dt/Button_add");
		Click("dt/Button_gwc");
		Click("UIGrid_gwc/item1/xuanze");
		Click("gwc/bianji");
		Click("gwc/bottom/shanchu");
		Assert.Equal("购物车为空", Text("gwc/tishi"));
		Assert.Empty(Rows("UIGrid_gwc", "name"));
		Click("gwc/bianji");
		Click("gwc/bottom/jiesuan");
		Assert.Null(GameObject.Find("order"));
		NoErrors();
	}

	/// <summary>A new user fills a shop's basket under its minimum order and checks out.</summary>
	void ShopCheckout()
	{
		// Login precedes Start here because it writes the stored person. The basket is 3 × 2 + 6.5
		// = 12.5, and Button_js then opens gwl.
		Login("newbie");
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item1/jia");
		Click("UIGrid_scgoods/item1/jia");
		Click("UIGrid_scgoods/item4/jia");
		Click("sg/Button_js");
	}

	/// <summary>
	/// Opens the address page from the given order page, fills phone and address, and confirms. The
	/// defaults target the shop check-out; the cart check-out passes order and addr2.
	/// </summary>
	void Address(string tel, string address, string page = "gwl", string addr = "addr")
	{
		Click(page + "/Button_xuanze");
		Type(addr + "/tel", tel);
		Type(addr + "/address", address);
		Click(addr + "/Button_sure");
	}

	/// <summary>
	/// The shop's fee is a third row, 配送费 at ￥：5. The call button's ok opens a tel: URL and closes
	/// the dialog. The confirmed address fills name, phone and address on gwl and is written to
	/// shangcheng.xml. Cash on delivery then shows done and stores one order for mall_a with 2
	/// goods lines, totalling 12.5 + 5 = 17.5.
	/// </summary>
	[Fact]
	public void MA6_ShopCheckoutWithAddressAndCashOnDeliverySubmits()
	{
		ShopCheckout();
		Assert.Equal(new[] { "可乐", "薯片", "配送费" }, Rows("UIGrid_ordercar", "name"));
		Assert.Equal(("x 2", "￥：5"), (Text("UIGrid_ordercar/gwc_order1/count"), Text("UIGrid_ordercar/gwc_order3/price")));
		Click("gwl/Button_call");
		Click("gwl/call/ok");
		Assert.Equal(new[] { "tel:13900000001" }, Player.OpenedUrls);
		Assert.Null(GameObject.Find("gwl/call"));

		Address("13912345678", "八一路3号");
		Assert.Equal(("收货地址：八一路3号", "newbie", "13912345678"), (Text("gwl/Button_xuanze/address"), Text("gwl/Button_xuanze/name"), Text("gwl/Button_xuanze/tel")));
		Assert.Contains("<tel>13912345678</tel>", File.ReadAllText(Path.Combine(data, "shangcheng.xml")));
		Click("gwl/hdfk");
		Click("gwl/tijiao_order");
		Assert.NotNull(GameObject.Find("done"));
		Assert.Null(GameObject.Find("gwl"));
		var order = store.Table("mall_orders").Last();
		Assert.Equal(("mall_a", "货到付款", "八一路3号", 2), ((string)order["商家用户名"], (string)order["支付状态"], (string)order["地址"], order["OrderList"].AsArray().Count));
		Assert.Contains("\"订单总价\":\"17.5\"", Orders("newbie", "未配送"));
		NoErrors();
	}

	/// <summary>
	/// Submitting without an address, or with an empty phone, a short phone or an empty address,
	/// gives the matching hint; addr/back returns to gwl after each try. With a valid address but
	/// no payment chosen, the submit asks for one. Choosing zfbzf sets zffs to zfbzf.
	/// </summary>
	[Fact]
	public void MA6_CheckoutChecksAddressAndPaymentAndWeChatStaysUnpaid()
	{
		ShopCheckout();
		Click("gwl/tijiao_order");
		Assert.Equal("请填写用户信息", Text("gwl/tishi"));
		foreach (var (tel, address, hint) in new[] { ("", "八一路3号", "联系电话不能为空"), ("123", "八一路3号", "电话格式错误"), ("13912345678", "", "地址不能为空") })
		{
			Address(tel, address);
			Assert.Equal(hint, Text("addr/tishi"));
			Click("addr/back");
		}
		Address("13912345678", "八一路3号");
		Click("gwl/tijiao_order");
		Assert.Equal("请选择支付方式", Text("gwl/tishi"));

		Click("gwl/zfbzf");
		Assert.Equal("zfbzf", Get<gwclist_tijiao>("gwl/tijiao_order").zffs);
		// A WeChat submit stores the order as 未付款 and hands a wxPay call naming its order number
		// to the Android side, without showing done. An offline cash submit shows 网络错误.
		Click("gwl/wxzf");
		Click("gwl/tijiao_order");
		var unpaid = store.Table("mall_orders").Last();
		Assert.Equal(("未付款", true), ((string)unpaid["支付状态"], AndroidActivity.LastPayment.StartsWith("wxPay(") && AndroidActivity.LastPayment.Contains((string)unpaid["订单号"])));
		Assert.Null(GameObject.Find("done"));

		Player.Offline = true;
		Click("gwl/hdfk");
		Click("gwl/tijiao_order");
		Assert.Equal("网络错误", Text("gwl/tishi"));
		NoErrors();
	}

	/// <summary>
	/// 可乐 and 薯片 from the same shop carry the ￥：5 fee only on the first row, so the second shows
	/// ￥：0. The WeChat amount 1450 is (3 + 6.5 + 5) × 100.
	/// </summary>
	[Fact]
	public void MA6_CartCheckoutSubmitsOneOrderOfItsShopAndMyOrdersShowIt()
	{
		Login("newbie");
		Start();
		ShopGoods();
		Click("UIGrid_scgoods/item1");
		Click("dt/Button_add");
		Detail("薯片");
		Click("dt/Button_add");
		Click("dt/Button_gwc");
		Click("gwc/bottom/all");
		Click("gwc/bottom/jiesuan");
		Assert.Equal(("￥：5", "￥：0"), (Text("UIGrid_ordercar/gwc_order1/peisongfei"), Text("UIGrid_ordercar/gwc_order2/peisongfei")));
		Address("13912345678", "八一路3号", "order", "addr2");
		Click("order/wxzf");
		Click("order/tijiao_order");
		Assert.Matches(@"^wxPay\(.*, 1450, ", AndroidActivity.LastPayment);
		// Over 64 Alipay submits, the sixth comma-separated field is always 14.5 and the eighth is
		// always 15 characters long, and done never appears. Cash on delivery then stores one
		// mall_a order with 2 lines, which my orders shows as 惠民超市 at ￥：14.5 with both goods.
		Click("order/zfbzf");
		for (int n = 0; n < 64; n++)
		{
			Click("order/tijiao_order");
			var ali = AndroidActivity.LastPayment.Split(", ");
			Assert.Equal(("14.5", 15), (ali[5], ali[7].Length));
		}
		Assert.Null(GameObject.Find("done"));

		Click("order/hdfk");
		Click("order/tijiao_order");
		Assert.NotNull(GameObject.Find("done"));
		Assert.Null(GameObject.Find("order"));
		var order = store.Table("mall_orders").Last();
		Assert.Equal(("mall_a", "货到付款", 2), ((string)order["商家用户名"], (string)order["支付状态"], order["OrderList"].AsArray().Count));
		Click("grzx/Button_scyg");
		Assert.Equal(new[] { "惠民超市" }, Rows("UIGrid_scorders", "shopname"));
		Assert.Equal("￥：14.5", Text("UIGrid_scorders/item1/price"));
		Click("UIGrid_scorders/item1");
		Assert.Equal(new[] { "可乐", "薯片" }, Rows("UIGrid_scgoodspayd", "name"));
		NoErrors();
	}

	/// <summary>
	/// Giving shop 502 the same fee of 5 as 惠民超市 shows that rows from two different shops each keep
	/// ￥：5. This differs from the same-shop case above, where the second row showed ￥：0.
	/// </summary>
	[Fact]
	public void MA6_CartRowsOfTwoShopsWithTheSameFeeEachCarryIt()
	{
		Start();
		store.Table("mallshops").First(r => (string)r["商家ID"] == "502")["配送费"] = "5";
		ShopGoods();
		Click("UIGrid_scgoods/item1");
		Click("dt/Button_add");
		Detail("鲜榨果汁");
		Click("dt/Button_add");
		Click("dt/Button_gwc");
		Click("gwc/bottom/all");
		Click("gwc/bottom/jiesuan");
		Assert.Equal(new[] { "￥：5", "￥：5" }, Rows("UIGrid_ordercar", "peisongfei"));
		NoErrors();
	}

	/// <summary>
	/// Buy-now starts at 1 × 6.5 + 5 = 11.5. Two jia and one jian give 2 × 6.5 + 5 = 18. The tijiao
	/// component is fetched before the click and its hint is read through that reference after the
	/// buy page closes and list reopens. The stored order's first line is g1 with 数量 2.
	/// </summary>
	[Fact]
	public void MA7_BuyNowCountsAndSubmits()
	{
		Login("newbie");
		Start();
		Detail("薯片");
		Click("dt/Button_ljgm");
		Assert.Equal(("薯片", "￥：6.5", "x 1", "配送费：5", "合计：￥ 11.5"), (Text("buy/name"), Text("buy/price"), Text("buy/count"), Text("buy/ps"), Text("buy/zj")));
		Assert.NotNull(Get<UITexture>("buy/pic").mainTexture);
		Click("buy/jia");
		Click("buy/jia");
		Click("buy/jian");
		Assert.Equal(("x 2", "合计：￥ 18"), (Text("buy/count"), Text("buy/zj")));
		Type("buy/u_name", "小明");
		Type("buy/u_tel", "13912345678");
		Type("buy/u_address", "八一路3号");
		var tijiao = Get<tijiaodingdan>("buy/tijiao");
		Click("buy/tijiao");
		Assert.Equal("提交成功，请等待接单", tijiao.tishi.text);
		Assert.NotNull(GameObject.Find("list"));
		Assert.Null(GameObject.Find("buy"));
		Assert.Contains("\"订单总价\":\"18\"", Orders("newbie", "未配送"));
		Assert.Equal(("g1", "2"), ((string)store.Table("mall_orders").Last()["OrderList"][0]["产品ID"], (string)store.Table("mall_orders").Last()["OrderList"][0]["数量"]));
		NoErrors();
	}

	/// <summary>
	/// jian at count 1 is refused with a hint. Each tuple then blanks or shortens one field in turn
	/// and expects its own hint. Once the fields are valid, an offline submit shows the retry hint
	/// and stores no order for newbie.
	/// </summary>
	[Fact]
	public void MA7_BuyNowChecksItsFieldsAndTheNetwork()
	{
		Login("newbie");
		Start();
		Detail("薯片");
		Click("dt/Button_ljgm");
		Click("buy/jian");
		Assert.Equal("宝贝不能再少了", Text("buy/tishi"));
		foreach (var (name, tel, address, hint) in new[] { ("", "13912345678", "八一路3号", "请填写用户名"), ("小明", "", "八一路3号", "联系方式为空"),
			("小明", "139", "八一路3号", "请填写正确的联系方式"), ("小明", "13912345678", "", "地址不能为空") })
		{
			Type("buy/u_name", name);
			Type("buy/u_tel", tel);
			Type("buy/u_address", address);
			Click("buy/tijiao");
			Assert.Equal(hint, Text("buy/tishi"));
		}
		Type("buy/u_address", "八一路3号");
		Player.Offline = true;
		Click("buy/tijiao");
		Assert.Equal("网络错误，请重新提交", Text("buy/tishi"));
		Assert.DoesNotContain(store.Table("mall_orders"), o => (string)o["用户名"] == "newbie");
		NoErrors();
	}

	/// <summary>
	/// Twenty copies of order 1 make the 已送达 tab fill a page of 20, and load-more brings the total
	/// to 21. The default tab shows the single 鲜果坊 order still in delivery at ￥：11.
	/// </summary>
	[Fact]
	public void MA8_MyOrdersTheirGoodsAndRatingAGood()
	{
		Login("demo_user");
		Start();
		More("mall_orders", "订单ID", "1", "订单号", 20);
		Click("grzx/Button_scyg");
		Assert.Equal(new[] { "鲜果坊" }, Rows("UIGrid_scorders", "shopname"));
		Assert.Equal(("配送中还未签封", "配送中", "￥：11"), (Text("UIGrid_scorders/item1/content"), Text("UIGrid_scorders/item1/zt"), Text("UIGrid_scorders/item1/price")));
		Click("yg/Button_ysd");
		Assert.Equal(20, Rows("UIGrid_scorders", "shopname").Length);
		Assert.Equal(("惠民超市", "签封号：SF2026001", "已送达"), (Text("UIGrid_scorders/item1/shopname"), Text("UIGrid_scorders/item1/content"), Text("UIGrid_scorders/item1/zt")));
		Click("UIGrid_scorders/order_jzgd");
		Assert.Equal(21, Rows("UIGrid_scorders", "shopname").Length);

		// Row 21 opens that order's goods with a qupingjia entry. Submitting without a score asks
		// for one; after x4 an offline submit fails, and the labels then read 4 分 满意 with a5
		// empty. The later submit succeeds, returns to ygsp, and GoodsComment for g1 holds the new
		// 4-point review.
		Click("UIGrid_scorders/item21");
		Assert.Null(GameObject.Find("yg"));
		Assert.Equal(new[] { "薯片", "可乐" }, Rows("UIGrid_scgoodspayd", "name"));
		Assert.Equal(("x2   ￥：6.5", "签封号：SF2026001"), (Text("UIGrid_scgoodspayd/item1/count"), Text("UIGrid_scgoodspayd/item1/price")));
		Assert.NotNull(GameObject.Find("UIGrid_scgoodspayd/item1/qupingjia"));
		Click("UIGrid_scgoodspayd/item1");
		Click("pj/Button_stijiao");
		Assert.Equal("请您给商品打分", Text("pj/tishi"));
		Click("pj/x4");
		Player.Offline = true;
		Click("pj/Button_stijiao");
		Assert.Equal("网络错误", Text("pj/tishi"));
		Player.Offline = false;
		Assert.Equal(("4 分 满意", "☆"), (Text("pj/sm"), Text("pj/a5")));
		Type("pj/input", "香脆");
		var tijiao = Get<sc_goodspltj>("pj/Button_stijiao");
		Click("pj/Button_stijiao");
		Assert.Equal("操作成功", tijiao.tishi.text);
		Assert.NotNull(GameObject.Find("ygsp"));
		Assert.Contains("{\"用户名\":\"demo_user\",\"分数\":\"4\",\"内容\":\"香脆\"", Post("Type", "GoodsComment", "Key", "k", "GoodsId", "g1", "Field", "评论ID", "OrderType", "Desc", "Page", "1", "PageSize", "80"));
		NoErrors();
	}

	/// <summary>
	/// The bought-goods grid names its rows from item0. An order still in delivery shows 配送中还未签封 in
	/// the price label instead of a seal number.
	/// </summary>
	[Fact]
	public void MA8_BoughtGoodsShowTheirSealNumbers()
	{
		Login("demo_user");
		Start();
		Click("grzx/Button_ygall");
		Click("ygall/Button_ygsp");
		Assert.Equal(new[] { "鲜榨果汁", "薯片", "可乐" }, Rows("UIGrid_scgoodspayd", "name"));
		Assert.Equal(("配送中还未签封", "签封号：SF2026001"), (Text("UIGrid_scgoodspayd/item0/price"), Text("UIGrid_scgoodspayd/item1/price")));

		NoErrors();
	}

	/// <summary>
	/// With ten copies of order 1 and three of order 2 added, 26 goods lines exist. The first page
	/// shows 15 with a goods_jzgd row. Clicking that row adds the other 11 and removes it, with
	/// 鲜榨果汁 first and 可乐 last.
	/// </summary>
	[Fact]
	public void MA8_TwentySixBoughtLinesShowFifteenThenTheOtherEleven()
	{
		Login("demo_user");
		Start();
		More("mall_orders", "订单ID", "1", "订单号", 10);
		More("mall_orders", "订单ID", "2", "订单号", 3);
		Click("grzx/Button_ygall");
		Click("ygall/Button_ygsp");
		Assert.Equal(15, Rows("UIGrid_scgoodspayd", "name").Length);
		Assert.NotNull(GameObject.Find("UIGrid_scgoodspayd/goods_jzgd"));
		Click("UIGrid_scgoodspayd/goods_jzgd");
		Assert.Null(GameObject.Find("UIGrid_scgoodspayd/goods_jzgd"));
		Assert.Equal(26, Rows("UIGrid_scgoodspayd", "name").Length);
		Assert.Equal(("鲜榨果汁", "可乐"), (Text("UIGrid_scgoodspayd/item0/name"), Text("UIGrid_scgoodspayd/item25/name")));
		NoErrors();
	}

	/// <summary>
	/// Signed out, my orders shows the login hint. After SignIn the new user has no orders (暂无信息),
	/// and an offline tab switch shows the list's longer network hint.
	/// </summary>
	[Fact]
	public void MA8_SignedOutNoOrdersNoStarsAndNoNetwork()
	{
		Start();
		Click("grzx/Button_scyg");
		Assert.Equal("请先登陆或注册", Text("grzx/tishi"));
		SignIn("newbie");
		Click("grzx/Button_scyg");
		Assert.Equal("暂无信息", Text("yg/tishi"));
		Player.Offline = true;
		Click("yg/Button_ysd");
		Assert.Equal("网络错误，请检查网络", Text("yg/tishi"));
		NoErrors();
	}

	/// <summary>
	/// Sixteen favourites (502 and its fifteen copies) list newest first, so 鲜果坊15 leads, and
	/// load-more leaves only 鲜果坊 after the first 15. Opening a favourite shows its shop as mall_b
	/// with fhzfc scye and a red favourite button, and one click cancels it.
	/// </summary>
	[Fact]
	public void MA9_FavouriteMallShopsListLoadMoreOpenRemoveAndAdd()
	{
		Login("newbie");
		Start();
		More("mallshops", "商家ID", "502", "店名", 15);
		foreach (var sid in new[] { "502" }.Concat(Enumerable.Range(1, 15).Select(i => "502" + i.ToString("00"))))
			Post("Type", "addcollect", "Key", "k", "Uid", "newbie", "sid", sid);
		Click("fav/Button_scsc");
		Assert.Null(GameObject.Find("fav/wm"));
		Assert.Equal(new[] { "鲜果坊15", "鲜果坊14" }, Rows("UIGrid_scsc", "dianming").Take(2));
		Assert.Equal(("七一路8号", "魏都区", "商家0元起送"), (Text("UIGrid_scsc/item1/neirong"), Text("UIGrid_scsc/item1/diqu"), Text("UIGrid_scsc/item1/hd")));
		Assert.NotNull(Get<UITexture>("UIGrid_scsc/item1/UItex").mainTexture);
		Click("UIGrid_scsc/scsc_jzgditem");
		Assert.Equal(new[] { "鲜果坊" }, Rows("UIGrid_scsc", "dianming").Skip(15));

		Click("UIGrid_scsc/item1");
		Assert.Null(GameObject.Find("fav"));
		Assert.Equal(("mall_b", "scye", Color.red), (Get<jzsc_shopgoods>("sg/jzsc_goods").shop_uname, Get<jzsc_shopgoods>("sg/jzsc_goods").fhzfc, Get<UISprite>("sg/Button_sc").color));
		Assert.Equal(new[] { "坚果礼盒", "鲜榨果汁" }, Rows("UIGrid_scgoods", "name"));
		Click("sg/Button_sc");
		Assert.Equal("已取消", Text("sg/sc_tishi"));

		// 惠民超市 starts un-favourited, and one click adds it and turns the button red. The
		// usercollect request, sent with lower-case type, key and uid names, then contains 惠民超市
		// and no longer 鲜果坊15.
		ShopGoods();
		Assert.NotEqual(Color.red, Get<UISprite>("sg/Button_sc").color);
		Click("sg/Button_sc");
		Assert.Equal(("收藏成功", Color.red), (Text("sg/sc_tishi"), Get<UISprite>("sg/Button_sc").color));
		var list = Post("type", "usercollect", "key", "k", "uid", "newbie", "power", "7", "Field", "id", "OrderType", "Desc", "Page", "1", "PageSize", "15");
		Assert.Contains("\"店名\":\"惠民超市\"", list);
		Assert.DoesNotContain("鲜果坊15", list);
		NoErrors();
	}

	/// <summary>
	/// Signed out, the favourite button and the favourites tab show their login hints. After SignIn
	/// the empty list shows 暂无信息, and offline it shows 网络错误.
	/// </summary>
	[Fact]
	public void MA9_SignedOutNoFavouritesAndNoNetwork()
	{
		Start();
		ShopGoods();
		Click("sg/Button_sc");
		Assert.Equal("请先登录", Text("sg/sc_tishi"));
		Click("fav/Button_scsc");
		Assert.Equal("您还没有登录", Text("fav/mall/tishi"));
		SignIn("newbie");
		Click("fav/Button_scsc");
		Assert.Equal("暂无信息", Text("fav/mall/tishi"));
		Player.Offline = true;
		Click("fav/Button_scsc");
		Assert.Equal("网络错误", Text("fav/mall/tishi"));
		NoErrors();
	}
}
