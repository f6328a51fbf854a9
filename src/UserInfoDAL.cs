/*
 * Generic access for any UserInfo type. Reads go through view View_AllUserInfo, since DAL_Root
 * gets a null table name. Add, Remove and Save send writes to the stored procedures SP_InsertUser,
 * SP_DeleteUser and SP_UpdateUser. The constructor maps English property names and query keys onto
 * the view's columns, so each closed type, for example UserInfoDAL<UserInfo>, gets the same
 * mappings.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Framework.Model;
using Framework.SQL;
using BELDARIO.Exam.Model.Entity;

namespace BELDARIO.Exam.SQLServerDAL
{
    /// <summary>
    /// 所有用户DAL（SP+视图）
    /// </summary>
    public class UserInfoDAL<T> : DAL_Root<T> where T : UserInfo, new()
    {
        /// <summary>
        /// 视图名
        /// </summary>
        private static string view = "View_AllUserInfo";
        /// <summary>
        /// 构造器
        /// </summary>
        public UserInfoDAL()
            : base(null, view)
        {
            // AddRelationForAllUser is public, so callers can run it again on an instance; here it
            // runs once per construction, before any query.
            this.AddRelationForAllUser();
        }

        /// <summary>
        /// 增加属性映射，使用本映射所有以下属性将自动添加检索后缀：
        /// </summary>
        public void AddRelationForAllUser()
        {
            // Many keys share a column. ID_NE, Ids_NE and Ids reach id; UserName, UserName_MM and
            // UserName_NE reach user_name; RealName and RealName_MM reach xm.
            Map("ID_NE", "id");
            Map("Ids_NE", "id");
            Map("Type_NE", "Type");
            Map("Ids", "id");
            Map("UserName", "user_name");
            Map("UserName_MM", "user_name");
            Map("UserName_NE", "user_name");
            Map("Group_ID_IsNull", "Group_ID");
            Map("Group_IDs", "Group_ID");
            Map("Active_Flag_NE", "Active_Flag");
            Map("RealName", "xm");
            Map("RealName_MM", "xm");
            Map("RegDate", "reg_date");
            Map("LoginNum", "login_num");
            Map("LastLoginDate", "last_login_date");
            Map("CurrentLoginDate", "current_login_date");
            Map("EnglishName", "YWXM");
            Map("SpellName", "XMPY");
            Map("OldName", "CYM");
            Map("BirthDate", "CSRQ");
            Map("BirthPlace", "CSDM");
            Map("NativePlace", "JG");
            Map("NationalityCode", "MZM");
            Map("NationalDestinationCode", "GJDQM");
            Map("IdentityTypeCode", "SFZJLXM");
            Map("IdNumber", "SFZJH");
            Map("MarriageStatusCode", "HYZKM");
            Map("HongKongMacaoTaiwanAboardCode", "GATQWM");
            Map("PoliticsStatusCode", "ZZMMM");
            Map("HealthyStatusCode", "JKZKM");
            Map("ReligiousBeliefCode", "XYZJM");
            Map("Photo", "ZP");
            Map("PersonNumber", "RYH");
            Map("ValidIdCard", "SFZJYXQ");
            Map("IsSingleChildren", "SFDSZN");
            Map("BloodCode", "XXM");
            Map("RoleIDs_MM", "RoleIDs");
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="user"></param>
        /// <param name="ignoreID"></param>
        /// <returns></returns>
        public  int Add(T user, bool ignoreID = false)
        {
            // ignoreID defaults to false here, the reverse of AnswerSheetDetailDAL.Add; the
            // returned int comes from Add_Base.
            return this.Add_Base(user, "SP_InsertUser", CommandType.StoredProcedure, ignoreID);
        }

        public void Remove(int id)
        {
            // Only the id is passed; SP_DeleteUser decides which rows go.
            this.Remove_Base(id, "SP_DeleteUser", CommandType.StoredProcedure);
        }

        public  void Save(T user)
        {
            // Sends the whole user to SP_UpdateUser.
            this.Save_Base(user, "SP_UpdateUser", CommandType.StoredProcedure, false);
        }
    }

}
