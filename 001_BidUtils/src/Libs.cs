using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Bid.Utils
{
    /// <summary>
    /// Библиотеки используемые в разработчиком
    /// </summary>
    public class Libs
    {
        /// <summary>
        /// Version tags reported by the unpack methods and accepted by the pack methods.
        /// </summary>
        public const int cst_FileVersion1 = 1;
        /// <summary>
        /// Equals 10, and only this value selects the second format when packing; every other tag,
        /// 1 and 100 included, packs in the first format.
        /// </summary>
        public const int cst_FileVersion2 = 10;
        public const int cst_FileVersion3 = 100;
    #region Parser 

        /// <summary>
        /// ParserLib and the report libraries are imported with Cdecl, the rest with StdCall; each
        /// must match how its native export was built or the stack is left unbalanced.
        /// </summary>
        [DllImport("ParserLib.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern double ParseStr(string str);

    #endregion

    #region ReportManage

        [DllImport("RepManage.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OpenReportManage(IntPtr AHandle, string AXML);

    #endregion

    #region dsReport

        [DllImport("dsReport.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool dspreview(IntPtr AHandle, string AXML);

        [DllImport("dsReport.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool dsPrint(IntPtr AHandle, string AXML);
    #endregion

    #region IniAccess

        [DllImport("IniAccess.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void SetIniValue(string iniFile, string iniSect, string iniKey, string iniValue);
    #endregion 

    #region  BillZip

        [DllImport("BillZip.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ZipBill(string strMask, string src, string dst);

        [DllImport("BillZip.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnzipBill(string strMask, string src, ref string dst);

    #endregion  

    #region  BillZipA

        [DllImport("BillZipA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ZipFileA(string strMask, string src, string dst);

        [DllImport("BillZipA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnzipFileA(string strMask, string src, ref string dst);

        [DllImport("BillZipA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool transFileA(string strMask, string src, string dst);

        [DllImport("BillZipA.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool utransFileA(string strMask, string src, ref string dst);
    #endregion 

    #region transform

        [DllImport("transform.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool trans(string strMask, string src, string dst);

        [DllImport("transform.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool utrans(string strMask, string src, ref string dst);
    #endregion 

    #region saTool 
        [DllImport("saTool.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern string sat_EC(string msk, string eck, string ecv);

        [DllImport("saTool.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern string sat_DC(string msk, string eck, string ecv);

    #endregion  

    #region ZipStrUtil
        [DllImport("ZipStrUtil.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ZipStr(string src, ref string dst);

        [DllImport("ZipStrUtil.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnzipStr(string src, ref string dst);


        [DllImport("ZipStrUtil.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ZipStrA(string src, string dst);

        [DllImport("ZipStrUtil.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnzipStrA(string src, string dst);

    #endregion

        #region Распаковка файла

        /// <summary>
        /// Проверяет, что файл отсутствует или пуст
        /// </summary>
        /// <param name="path">Путь к файлу</param>
        /// <returns>true, если файла нет или его длина равна нулю</returns>
        private static bool IsFileMissingOrEmpty(string path)
        {
            if (!File.Exists(path))
                return true;
            // Opened for reading only and shared, so a read-only file or one another process holds
            // open still has its length read.
            Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                return stream.Length == 0L;
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Распаковка документа
        /// </summary>
        /// <param name="src">Путь к файлу bill</param>
        /// <param name="dst">Выходной файл</param>
        /// <param name="tag">Версия документа</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool do_UnzipBillA(string src, ref string dst, out int tag)
        {
            // Calls into BillZipA from this method run one at a time on the shared lock object.
            lock(unzipLock)
            {
                bool ret = false;
                // tag stays 0 when neither format unpacks or an exception is caught.
                tag = 0;
                try
                {
                    // The first format is tried first; it counts only if the native call succeeds,
                    // dst is non-empty and the output file exists with non-zero length. Otherwise
                    // the second format is tried on the same src.
                    if ((UnzipFileA("BILL_40698DWORD0600DWORD11910DWORD0416", src, ref dst)) && dst != "" && !IsFileMissingOrEmpty(dst))
                    {
                        tag = cst_FileVersion1;
                        ret = true;
                    }
                    else if ((utransFileA("040698DWORD06151628DWORD23432520", src, ref dst)))
                    {
                        tag = cst_FileVersion2;
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions such as a missing DLL or entry point are swallowed and reported
                    // as false.
                    Console.Write(e.Message);
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same as the three-argument overload, with the detected version discarded.
        /// </summary>
        public static bool do_UnzipBill(string src, ref string dst)
        {
            int tag;
            return do_UnzipBill(src, ref dst, out tag);
        }

        /// <summary>
        /// Распаковка документа
        /// </summary>
        /// <param name="src">Путь к файлу bill</param>
        /// <param name="dst">Выходной файл</param>
        /// <param name="tag">Версия документа</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool do_UnzipBill(string src, ref string dst, out int tag)
        {
            bool ret = false;
            tag = 0;
            try
            {

                // Unlike do_UnzipBillA, success of the first format needs only a non-empty dst;
                // the output file is not checked.
                if ((UnzipBill("BILL_7AC4B78A74DB07892269F8F8BB0C705E", src, ref dst)) && (dst != ""))
                {
                    tag = cst_FileVersion1;
                    ret = true;
                }
                else if ((utrans("7AC4B78A74DB07892269F8F8BB0C705E", src, ref dst)))
                {
                    tag = cst_FileVersion2;
                    ret = true;
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
                ret = false;
            }
            return ret;
        }
        #endregion

        #region Упаковка файла

        /// <summary>
        /// Упаковка документа
        /// </summary>
        /// <param name="src">Путь к исходному документу</param>
        /// <param name="dst">Путь к выходному документу</param>
        /// <param name="tag">Версия документа</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool do_ZipBillA(string src, string dst, int tag)
        {
            if (tag == cst_FileVersion2)
                return transFileA("315987DWORD19370424DWORD19400414", src, dst);
            else 
                return ZipFileA("BILL_7AC4B78A74DB07892269F8F8BB0C705E", src, dst);
        }

        public static bool do_ZipBill(string src, string dst, int tag)
        {
            if (tag == cst_FileVersion2)
                return trans("7AC4B78A74DB07892269F8F8BB0C705E", src, dst);
            else 
                return ZipBill("BILL_7AC4B78A74DB07892269F8F8BB0C705E", src, dst);
        }

        /// <summary>
        /// Without a tag, documents are packed in the second format.
        /// </summary>
        public static bool do_ZipBill(string src, string dst)
        {
            return do_ZipBill(src, dst, cst_FileVersion2);
        }
        #endregion

        #region Предпросмотр

        /// <summary>
        /// Предпросмотр документа
        /// </summary>
        /// <param name="AHandle">Специальный хендл процесса</param>
        /// <param name="APath">Путь к файлам отчета</param>
        /// <param name="ADataFile">Путь к файлу с данными</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool Preview(IntPtr AHandle, string APath, string ADataFile)
        {

            //Записываем пути в ini файл
            SetIniValue(APath + @"\Reports\Config\report-manage.ini", "ReportParam", @"DataFile", ADataFile);
            //Вызываем окно предпросмотра
            bool ret = dspreview(AHandle, APath + @"\Reports\Manage.xml");
            // The data file is removed after the preview window returns, whether or not it
            // succeeded; File.Delete does not throw if the file is already gone.
            File.Delete(ADataFile);
            return ret;
        }

        /// <summary>
        /// Предпросмотр документа
        /// </summary>
        /// <param name="AHandle">Специальный хендл процесса</param>
        /// <param name="APath">Путь к файлам отчета</param>
        /// <param name="ADataFile">Путь к файлу с данными</param>
        /// <param name="ATemplateFile">Путь к файлу с шаблоном печати</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool Preview(IntPtr AHandle, string APath, string ADataFile, string ATemplateFile)
        {
            //Записываем пути в ini файл
            SetIniValue(APath + @"\Reports\Config\report-manage.ini", "ReportParam", @"DataFile", ADataFile);
            // The ini file is written under APath, but the template is taken from the Reports
            // folder of APath's parent. Example: APath "C:\App\Bin" gives
            // "C:\App\Bin\Reports\Config\report-manage.ini" and "C:\App\Reports\" + ATemplateFile.
            // A root path has no parent, so Parent is null and the next line throws.
            DirectoryInfo info = new DirectoryInfo(APath);
            string parent = info.Parent.FullName;

            //Вызываем окно предпросмотра
            return dspreview(AHandle, parent + @"\Reports\" + ATemplateFile);
        }
        #endregion

        #region Печать

        /// <summary>
        /// Печать документа
        /// </summary>
        /// <param name="AHandle">Специальный хендл процесса</param>
        /// <param name="APath">Путь к файлам отчета</param>
        /// <param name="ADataFile">Путь к файлу с данными</param>
        /// <param name="ATemplateFile">Путь к файлу с шаблоном печати</param>
        /// <returns>Выполнилась ли операция</returns>
        public static bool Print(IntPtr AHandle, string APath, string ADataFile, string ATemplateFile)
        {
            //Записываем пути в ini файл
            SetIniValue(APath + @"\Reports\Config\dsprint.ini", "PrintParam", @"DataFile", ADataFile);
            // Same path rule as Preview: the ini file goes under APath, the template comes from
            // the parent's Reports folder.
            DirectoryInfo info = new DirectoryInfo(APath);
            string parent = info.Parent.FullName;

            //Вызываем печать
            return dsPrint(AHandle, parent + @"\Reports\" + ATemplateFile);
        }
        #endregion

        #region ZipStrUtil

        /// <summary>
        /// Упаковка строки
        /// </summary>
        /// <param name="src">Строка</param>
        /// <returns>Упакованная строка либо исходная, если упаковка не удалась</returns>
        public static string do_ZipStr(string src)
        {
            // On native failure or any exception the input is returned unchanged, so a result
            // equal to src can mean nothing was packed.
            string ret = "";
            try
            {
                if (ZipStr(src, ref ret))
                    return ret;
                else return src;
            }
            catch
            {
                return src;
            }
        }

        public static string do_UnZipStr(string src)
        {
            // Same fallback as do_ZipStr: a failed unpack yields the input unchanged.
            string ret = "";
            try
            {
                if (UnzipStr(src, ref ret))
                    return ret;
                else return src;
            }
            catch
            {
                return src;
            }
        }

        public static bool do_ZipStrA(string src, string dst)
        {
            try
            {
                return ZipStrA(src, dst);
            }
            catch
            {
                return false;
            }
        }

        public static bool do_UnZipStrA(string src, string dst)
        {
            try
            {
                return UnzipStrA(src, dst);
            }
            catch (Exception e)
            {
                // Writing with source "libs.cs" needs that event source to exist or the right to
                // create it; an exception thrown here is not caught.
                System.Diagnostics.EventLog.WriteEntry("libs.cs", e.Message + "\r\n" + e.StackTrace, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Shared by every caller of do_UnzipBillA in the process.
        /// </summary>
        private static object unzipLock = new object();
    }
}
