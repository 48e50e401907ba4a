/*
 * Reads and updates the image rows of images_t through DbHelper. getImgArr and getUrlArr each run
 * the same select with no ORDER BY and copy one column into a five-slot array. The two arrays
 * therefore line up only as long as the database returns the rows in the same order both times.
 * getbyOrder and updatebyOrder find a row by i_order, not by i_id.
 */
using System;
using System.Data;
using System.Data.OleDb;
using miriNor;
using renmevanModel;

namespace pririVex
{
	/// <summary>
	/// 数据访问类:images_t
	/// </summary>
	public sealed class imagesDAL
	{
		#region 获取图片数组集合 string[] getImgArr()
		public static string[] getImgArr()
		{
			// Slots with no row stay null; with three rows, indices 3 and 4 are null.
			string[] ImgArr=new string[5];
			using (OleDbDataReader dr = DbHelper.ESReader("select * from images_t"))
			{
				if (dr.HasRows)
				{
					int j = 0;
					while (dr.Read())
					{
						ImgArr[j] = dr["i_img"].ToString();
						j++;
					}
				}
				return ImgArr;
			}
		}
		#endregion

		#region 获取URL连接数组集合 string[] getUrlArr()
		public static string[] getUrlArr()
		{
			string[] urlArr=new string[5];
			using (OleDbDataReader dr= DbHelper.ESReader("select * from images_t"))
			{
				if (dr.HasRows)
				{
					int j = 0;
					while (dr.Read())
					{
						urlArr[j] = dr["i_url"].ToString();
						j++;
					}
				}
				return urlArr;
			}
		}
		#endregion

		#region 通过图片序号获得图片内容 images getbyOrder(_i_order)
		/// <summary>
		/// Copies every column of the row with this i_order, including i_id, height and width, into
		/// a new images object.
		/// </summary>
		public static images getbyOrder(int _i_order)
		{
			using (OleDbDataReader dr = DbHelper.ESReader("select * from images_t where i_order="+_i_order))
			{
				dr.Read();
				images _image = new images();
				_image.i_img = dr["i_img"].ToString();
				_image.i_alt = dr["i_alt"].ToString();
				_image.i_title = dr["i_title"].ToString();
				_image.i_order = Convert.ToInt32(dr["i_order"]);
				_image.i_height = Convert.ToInt32(dr["i_height"].ToString());
				_image.i_width = Convert.ToInt32(dr["i_width"]);
				_image.i_url = dr["i_url"].ToString();
				_image.i_id = Convert.ToInt32(dr["i_id"]);
				return _image;
			}
		}
		#endregion

		#region 通过图片序号更新图片信息	updatebyOrder(_banner)
		public static bool updatebyOrder(images _banner)
		{
			// Changes only the path, alt, title and url columns of rows with this i_order; height
			// and width stay as they are.
			DbHelper.ESNonQurey("update images_t set i_img='" + Escape(_banner.i_img) + "',i_alt='" + Escape(_banner.i_alt) + "',i_title='" + Escape(_banner.i_title) + "',i_url='" + Escape(_banner.i_url) + "' where i_order=" + _banner.i_order);
			return true;
		}
		#endregion

		#region 获取数据集 DataSet getToDs
		public static DataSet getToDs()
		{
			// Unlike the other DataSet methods, this one passes no table name to DbHelper.
			return DbHelper.ESDs("select * from images_t");
		}
		#endregion

		/// <summary>
		/// Doubles single quotes for use inside a quoted SQL literal and returns null unchanged.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
