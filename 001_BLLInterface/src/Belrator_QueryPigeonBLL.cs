using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
namespace BLL.Interface
{
    /// <summary>
    /// 修改参数
    /// </summary>
    public class XgModell
    {
        /// <summary>
        /// 当前页
        /// </summary>
        public string page { get; set; }
        /// <summary>
        /// 记录类型名字
        /// </summary>
        public string BillTypeName { get; set; }
        /// <summary>
        /// 记录类型ID
        /// </summary>
        public string BTypeID { get; set; }
        /// <summary>
        /// 记录类型编号
        /// </summary>
        public string BillNumberID { get; set; }
        /// <summary>
        /// 记录类型编号
        /// </summary>
        public string BillTypeID { get; set; }
        /// <summary>
        /// 记录类型
        /// </summary>
        public string BillType { get; set; }
        /// <summary>
        /// 是否经营
        /// </summary>
        public string IsBusiness { get; set; }
        /// <summary>
        /// 数据库名
        /// </summary>
        public string DbName { get; set; }
        /// <summary>
        /// 版本表
        /// </summary>
        public string EditionName { get; set; }
    }


	/// <summary>
	/// Returns a product's images for the mobile interface, one page per call.
	/// </summary>
	public class Belrator_PtypeImageBLL
	{
        /// <summary>
        /// 查询商品图片
        /// </summary>
        /// <param name="DbName">数据库名</param>
        /// <param name="EditionName">版本表</param>
        /// <param name="CountNub">页码</param>
        /// <param name="Ptypeid">商品ID</param>
        /// <returns></returns>
        public List<Belrator_PtypeImageBLL.Belrator_PtypeImages> GetPtypeImages(string DbName, string EditionName, string CountNub, string Ptypeid)
        {
            List<Belrator_PtypeImages> XGImagesModelList = new List<Belrator_PtypeImages>();

            DataTable dtImages = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetPtypeImages(DbName, Ptypeid);
            // The count includes rows marked deleted. The loop skips them, but they still take up
            // positions in the range.
            int count = dtImages.Rows.Count;//获取总数量
            // A null page converts to 0, which means no paging. Non-numeric text throws
            // FormatException.
            int nubCount = Convert.ToInt32(CountNub);//页码

            int one,two;//截取范围
            // Page 0 returns at most the first 60 rows.
            if (nubCount == 0)//不分页  
            {
                one = 0;
                two = 60;
            }
            else //分页
            {
                // Page n covers row indexes 60 * (n - 1) up to, but not including, 60 * n.
                // For example, page 3 gives the range 120 to 180.
                one = 60 * (nubCount - 1);
                two = 60 * nubCount;
            }
            // When one equals count, two is clamped to count and the loop runs zero times, so the
            // list also comes back empty.
            if (one > count)  //如果截取第一个数量大于DT总数量返回空
            {
                return XGImagesModelList;
            }
            else
            {
                if (two > count)//如果截取第二个数量吧
                {
                    two = count;
                }
                for (int i = one; i < two; i++)
                {
                    //跳过已删除的行
                    if (dtImages.Rows[i].RowState != DataRowState.Deleted)
                    {
                        // The fields of a deleted row cannot be read, so the state check must come
                        // first. A skipped row leaves the page short rather than pulling in the
                        // next row.
                        XGImagesModelList.Add(new Belrator_PtypeImages
                        {
                            nub = dtImages.Rows[i]["ID"].ToString().Trim(),
                            PTypeID_ = dtImages.Rows[i]["PTypeID"].ToString().Trim(),
                            Image = dtImages.Rows[i]["Images"].ToString().Trim(),
                        });
                    }
                }

                return XGImagesModelList;
            }
        }

        public class Belrator_PtypeImages
        {
            /// <summary>
            /// 自编
            /// </summary>
            public string nub { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 总数量
            /// </summary>
            public string NubCount { get; set; }
            /// <summary>
            /// 图片位置
            /// </summary>
            public string Image { get; set; }
        }
	}
}
