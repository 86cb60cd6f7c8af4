using System.Data;

namespace F210_ {
    class LanguageUtils {

        /// <summary>
        /// 根据索引获得对应名称的语言文本
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="name">列名</param>
        /// <param name="dt">数据表</param>
        public static string GetLanguageCell(int index, string name, DataTable dt) {
            string result = "";
            try {
                // Any failure, such as null table, bad index or unknown column, falls through to
                // the empty string.
                result = dt.Rows[index][name].ToString();
            } catch {

            }
            return result;
        }
    }
}
