//注意使用命名空間要根據工程的「設置－玩家設置－其他設置－項目名稱（名稱空間）」
using System.Text;
using System.IO;
using UnityEngine;

//自定義名稱空間（命名空間），防止命名衝突。調用該類：命名空間.類名,如：SaveLoadSystem.SaveLoadUtility
namespace SaveLoadSystem {
    //公共類(public),修飾符可以省略（預設為default 同一項目「Assemble-CSharp」可訪問）
    public class SaveLoadUtility {
        #region member
        //指定名稱
        private string filename;

        //指定路徑
        private string fullpath;

        //檔名（路徑＋檔名）
        private string fullname;

        #endregion

        //////////////////////類構造函數（同FILE名choose, 無返回值）聲明為「public」使類可以在工程中實例化//////////////////////////////////////////
        #region constructor

        //初始化構造函數（這兩個構造函數可以叫做萬能構造）
        public SaveLoadUtility(string Filename) {
            // Resolves the name against the process working directory and creates its folder at
            // once, so constructing is enough to make the save folder exist.
            InitMember(Filename);
        }

        /// <summary>
        /// Combines the given folder and name; if Filename is already rooted, Path.Combine returns
        /// it unchanged and Filepath is ignored.
        /// </summary>
        public SaveLoadUtility(string Filepath, string Filename) {
            InitMember(Filepath, Filename);
        }

        //初始化構造函數（有了不指定參數的構造函數需要特殊處理, 不然會報錯）
        public SaveLoadUtility() {
            // Empty fields make every save and load guard reject the call until an overload taking
            // a name sets a target.
            filename = "";
            fullname = "";
            fullpath = "";
        }

        #endregion

        ///////////////////////////////////////////方法////////////////////////////////////////////
        #region 方法（每一個方法都可以獨立被其他類調用）

        //初始化參數
        private void InitMember(string Filename) {			//宣告為private: 只允許SaveLoadUtility 訪問

			filename = Filename;

			//獲取了當前路徑「driver:\Folder_1\Folder_2\...\Folder_N」用於「程序執行中」類、方法、對象等等查找文件夾「Assets」 【 數據 -> 文件夾 】
			string path = "";
			// Example: working directory C:\Game and Filename Saves/slot1.json give fullname
			// C:\Game\Saves\slot1.json and fullpath C:\Game\Saves.
			path = System.Environment.CurrentDirectory;

			//路徑和檔名 字串拼接
			fullname = Path.Combine(path, filename);

			//獲取全路徑 方法- > https://learn.microsoft.com/en-us/dotnet/api/system.io.path.getdirectoryname?view=net-7.0#remarks 
			fullpath = Path.GetDirectoryName(fullname);
			//存檔資料夾是否存在，無則創建
			if (!Directory.Exists(fullpath)) {
				// CreateDirectory also builds any missing parent folders; this runs even when the
				// caller only checks FileExists.
				Directory.CreateDirectory(fullpath);
			}
		}

		private void InitMember(string Filepath, string Filename)
		{
			filename = Filename;

			//路徑和檔名 字串拼接
			fullname = Path.Combine(Filepath, filename);

			//獲取全路徑 方法- > https://learn.microsoft.com/en-us/dotnet/api/system.io.path.getdirectoryname?view=net-7.0#remarks 
			fullpath = Path.GetDirectoryName(fullname);
			//存檔資料夾是否存在，無則創建
			if (!Directory.Exists(fullpath))
			{
				Directory.CreateDirectory(fullpath);
			}
		}

		//檢查檔案是否存在
		public bool FileExists() {
            // An empty fullname means no target was ever set, as after the parameterless
            // constructor.
            if (fullname == "") {
                return false;
            }

            return File.Exists(fullname);
        }

        //檢查檔案是否存在
        public bool FileExists(string Filename) {
            // Each overload that takes a name rebinds this instance, so later parameterless calls
            // act on that file.
            InitMember(Filename);

            if (fullname == "") {
                return false;
            }

            return File.Exists(fullname);
        }

        //檢查檔案是否存在
        public bool FileExists(string Filepath, string Filename)
        {
            InitMember(Filepath, Filename);

            if (fullname == "")
            {
                return false;
            }

            return File.Exists(fullname);
        }

        //寫入CSV
        public void SaveText(string value, bool append) {
            // Without a target the call only logs an error and writes nothing.
            if (fullpath == "" || fullname == "") {
                Debug.LogError("沒有路徑或檔案名稱");
                return;
            }		//縮括號

            // append true adds to the end of an existing file; false replaces its content, and
            // either way a missing file is created.
            StreamWriter sw = new StreamWriter(fullname, append, Encoding.UTF8);
            sw.Write(value);
            sw.Close();
        }

        //寫入CSV方法，同文件
        public void SaveText(string Filename, string value, bool append) {
            InitMember(Filename);

            //調用其他方法void SaveText(string value, bool append)
            SaveText(value, append);
        }

        //寫入CSV
        public void SaveText(string Filepath, string Filename,string value, bool append)
        {
            InitMember(Filepath, Filename);

            //調用其他方法void SaveText(string value, bool append)
            SaveText(value, append);
        }

        //讀取CSV
        public string LoadText() {
            // Returns null rather than an empty string when no target is set; a missing file is
            // not checked here, and StreamReader throws in that case, so callers can test
            // FileExists first.
            if (fullpath == "" || fullname == "") {
                Debug.LogError("沒有路徑或檔案名稱");
                return null;
            }

            StreamReader sr = new StreamReader(fullname);
            string s = sr.ReadToEnd();
            sr.Close();
            return s;
        }

        //讀取CSV方法，同文件
        public string LoadText(string Filename) {
            InitMember(Filename);

            return LoadText();
        }

        //讀取CSV方法，同文件
        public string LoadText(string Filepath, string Filename)
        {
            InitMember(Filepath, Filename);

            return LoadText();
        }

        //寫入JSON
        public void SaveJson<T>(T data) {
            if (fullpath == "" || fullname == "") {
                Debug.LogError("沒有路徑或檔案名稱");
                return;
            }

            // append is fixed to false, so each JSON save replaces the whole file with one object.
            StreamWriter sw = new StreamWriter(fullname, false, Encoding.UTF8);
			sw.Write(JsonUtility.ToJson(data));
            sw.Close();
        }

        //寫入JSON方法，同文件
        public void SaveJson<T>(string Filename, T data) {
            InitMember(Filename);
            SaveJson<T>(data);
        }

		//寫入JSON方法，同文件
		public void SaveJson<T>(string Filepath, string Filename, T data)
		{
			InitMember(Filepath, Filename);
			SaveJson<T>(data);
		}

		//讀取JSON
		public T LoadJson<T>() 
        {
            if (fullpath == "" || fullname == "")
            {
                Debug.LogError("沒有路徑或檔案名稱");
                // default(T) is null for class types and a zero-filled value for structs.
                return default(T);
            }

            StreamReader sr = new StreamReader(fullname);
            string json = sr.ReadToEnd();
            sr.Close();
            // FromJson builds a new T from the text; fields absent from the JSON keep their
            // default values.
            return JsonUtility.FromJson<T>(json);
        }

        //讀取JSON方法，同文件
        public T LoadJson<T>(string Filename) 
        {
            InitMember(Filename);
            // Rebinds the target to the named file before reading, matching the save overloads so
            // a save and a load with the same name reach one file.
            return LoadJson<T>();
        }

        //讀取JSON方法，同文件
        public T LoadJson<T>(string Filepath, string Filename) 
        {
			InitMember(Filepath, Filename);
            return LoadJson<T>();
        }
        #endregion
    }
}//縮括號
