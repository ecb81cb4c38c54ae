/*
 * Builds and walks a tree of action keys for one engineering project, choosing the searcher part,
 * the checker part or both by ArgsParser.KeyLoadMode. The constructor fills a DummyNode root from
 * the file system, the registry and the EdaWrapperDBIF tag queries. Each Initialize method finds
 * or creates its chain of BranchNode parents under that root, then hangs one LeafNode for each key
 * that ActionKeyFactory returns. Reset flattens the keys of a fixed set of branches into
 * activedKeys, and MoveNext and Current step through that list by activedKeysIndex, which the two
 * count properties report. The other public methods find a node by a BaseNode.Combine path to
 * export XML, return a key's outcomes or set check values.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.IO;
    using System.Data;
    using Welbetor.IA.iPCS.Platform.Infra.Common;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
    using Microsoft.Win32;
    using System.Security;

    /// <summary>
    /// ????????ActionKey????????
    /// Searcher????ActionKey?????
    /// Checker????ActionKey??????
    /// </summary>
    internal class KeyContainer
    {
        /// <summary>
        /// ????????
        /// </summary>
        private DummyNode dummyRoot;

        /// <summary>
        /// ActionKey????????
        /// ?????Reset???????
        /// </summary>
        private List<LeafNode> activedKeys;
        /// <summary>
        /// Position in activedKeys, where -1 means before the first key. MoveNext raises it before
        /// comparing, so Current is valid only between 0 and Count-1. Past the end it keeps growing
        /// with each further MoveNext: with 3 keys, four calls leave it at 3 and five leave it at
        /// 4. Reset puts it back to -1.
        /// </summary>
        private int activedKeysIndex = -1;

        /// <summary>
        /// Cast???????????????
        /// </summary>
        private bool haveRecipe;

        /// <summary>
        /// ?????????????????????I/F??ProjectInfo??
        /// </summary>
        private ArgsParser containerArgs;

        /// <summary>
        /// ???????????????????
        /// </summary>
        public string EngProjectName
        {
            get
            {
                // Read through to the ArgsParser given to the constructor; the container keeps no
                // copy of its own.
                return containerArgs.EngProjectName;
            }
        }

        /// <summary>
        /// ???????????????????
        /// </summary>
        public string RecipeProjectName
        {
            get
            {
                // Like EngProjectName, this comes straight from the stored ArgsParser.
                return containerArgs.RecipeProjectName;
            }
        }

        /// <summary>
        /// ????????????????
        /// </summary>
        public uint CompletedKeyCount
        {
            get
            {
                // activedKeys stays null until the first Reset, so before that the count is zero.
                if (activedKeys != null)
                {
                    // Clamped so that running past the end never counts more keys than exist. With
                    // 5 keys: right after Reset the index is -1, giving min(5, 0) = 0. After three
                    // MoveNext calls the index is 2, giving 3. After six calls the index is 5,
                    // giving min(5, 6) = 5.
                    return (uint)Math.Min(activedKeys.Count, this.activedKeysIndex + 1);
                }

                return 0;
            }
        }

        /// <summary>
        /// ??????????????
        /// </summary>
        public uint CheckedKeyCount
        {
            get
            {
                if (activedKeys != null)
                {
                    // The size of the whole list gathered by the last Reset, independent of how
                    // far MoveNext has gone.
                    return (uint)activedKeys.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Key load mode.
        /// </summary>
        public ActionMode Mode
        {
            get
            {
                // Gates the two Initialize halves: Searcher builds only the searcher branches,
                // Checker only the checker branches, and All builds both.
                return containerArgs.KeyLoadMode;
            }
        }

        /// <summary>
        /// ???????????????????
        /// </summary>
        public bool HaveRecipe
        {
            get
            {
                // Set once in the constructor; nothing later in this class changes it.
                return this.haveRecipe;
            }
        }

        /// <summary>
		/// ?????
		/// </summary>
		/// <param name="args"></param>
        public KeyContainer(ArgsParser args)
        {
			// The display name is the name of the project branch under the root, and every
			// initializer and Reset path starts with it, so an empty name is rejected before any
			// node is built. A null args would fail here on the property access, with a
			// NullReferenceException.
			if (String.IsNullOrEmpty(args.ProjectDisplayName))
			{
				throw new ArgumentException("args.ProjectName");
			}

			this.containerArgs = args;

            // The root must exist before the Initialize calls, because each of them hangs its
            // branches from dummyRoot.
            dummyRoot = new DummyNode(Misc.NODE_NAME_OF_DUMMYROOT, Misc.NONE_COLUMN_NAMES);

            // This only records whether a recipe directory was given. The recipe initializers test
            // args.RecipeDirectory again themselves and do not read this flag.
            haveRecipe = !String.IsNullOrEmpty(args.RecipeDirectory);
            // The searcher runs before the checker, so in All mode the searcher branches are added
            // first. The bool results are discarded: a failing part just leaves fewer nodes, and
            // the constructor does not throw for it.
            InitializeSearcher(args);
            InitializeChecker(args);
        }

        /// <summary>
        /// Searcher????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeSearcher(ArgsParser args)
        {
            // This part is skipped unless the mode is Searcher or All.
            if (args.KeyLoadMode != ActionMode.Searcher && args.KeyLoadMode != ActionMode.All)
            {
                return false;
            }

            // System includes must be loaded before project includes, because
            // InitializeProjectIncludeFileSearcher reads the node names under the system include
            // branch and skips project files with the same name.
            InitializeSystemIncludeFileSearcher(args);
            InitializeProjectIncludeFileSearcher(args);
            InitializeMatrixSearcher(args);
            // If Init or FCSList does not return SUCCEED, or the list is null, no per-FCS searcher
            // branches are built. Recipe operations are still loaded, and the method still returns
            // true. Empty FCS names are skipped one by one.
            CBKEEdaSysObjWrapper sysObjWrapper = new CBKEEdaSysObjWrapper();
            string[] fcsList = null;
            if (Misc.SUCCEED == sysObjWrapper.Init(args.EngProjectName)
                && Misc.SUCCEED == sysObjWrapper.FCSList(ref fcsList)
                && fcsList != null)
            {
                foreach (string fcs in fcsList)
                {
                    if (String.IsNullOrEmpty(fcs))
                    {
                        continue;
                    }
                    InitializeFcsSearcher(args, fcs);
                }
            }
            InitializeRecipeOperationSearcher(args);

            return true;
        }

        /// <summary>
        /// Checker????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeChecker(ArgsParser args)
        {
            // This part is skipped unless the mode is Checker or All.
            if (args.KeyLoadMode != ActionMode.Checker && args.KeyLoadMode != ActionMode.All)
            {
                return false;
            }

            List<BKETagTblInfo> sfcBlockInfoList = null;
            // The SFC block tags are fetched in a single query with an empty FCS name and split
            // per FCS further down. If this query or the unit query fails, the method returns
            // before any checker node is created.
            if (false == EdaWrapperDBIF.GetTagListByFcs(String.Empty, Misc.INST_SFC_BLOCK, ref sfcBlockInfoList)
                || sfcBlockInfoList == null)
            {
                return false;
            }

            List<BKETagTblInfo> unitInstInfoList = null;
            if (false == EdaWrapperDBIF.GetUnitTagListByFcs(String.Empty, ref unitInstInfoList)
                || unitInstInfoList == null)
            {
                return false;
            }

            // ??????????????????????????????????????????
            List<BKENonResidentUnitInfo> nonResidentUnitInfoList = new List<BKENonResidentUnitInfo>();
	        // The two non-resident arrays are merged into one list, so a single scan can test each
	        // unit tag against both kinds.
	        nonResidentUnitInfoList.AddRange(EdaWrapperDBIF.NonResidentNUnitInfoArray);
	        nonResidentUnitInfoList.AddRange(EdaWrapperDBIF.NonResidentSNUnitInfoArray);
            List<BKETagTblInfo> residentUnitInstInfoList = new List<BKETagTblInfo>();
            bool included = false;
            // Only units whose tag name matches no strNonResidentUnit are kept, compared exactly
            // and case-sensitively. Example: with unit tags A, B and C and a non-resident entry
            // for B, residentUnitInstInfoList ends up as A and C.
            foreach (BKETagTblInfo unitInfo in unitInstInfoList)
            {
			    included = false;
			    foreach(BKENonResidentUnitInfo nonRes in nonResidentUnitInfoList)
			    {
				    if(nonRes.strNonResidentUnit == unitInfo.strTagName)
				    {
					    included = true;
					    break;
				    }
			    }
			    if(!included)
			    {
				    //?????
                    residentUnitInstInfoList.Add(unitInfo);
			    }
		    }

            string[] fcsArray = null;
            {
                CBKEEdaSysObjWrapper sysObjWrapper = new CBKEEdaSysObjWrapper();
                // Unlike the searcher part, the checker part gives up with false when the FCS list
                // can't be read. Nothing has been added to the tree at this point.
                if (Misc.SUCCEED != sysObjWrapper.Init(args.EngProjectName)
                    || Misc.SUCCEED != sysObjWrapper.FCSList(ref fcsArray)
                    || fcsArray == null)
                {
                    return false;
                }


                // Both dictionaries get one empty list for each name in fcsArray. This lets the
                // sort loop and the build loop index them by FCS name without checking. A name
                // repeated in fcsArray would make Dictionary.Add throw ArgumentException.
                Dictionary<string, List<BKETagTblInfo>> unitInstDic = new Dictionary<string, List<BKETagTblInfo>>();
                Dictionary<string, List<BKETagTblInfo>> sfcblockDic = new Dictionary<string, List<BKETagTblInfo>>();
                {
                    foreach (string fcsName in fcsArray)
                    {
                        List<BKETagTblInfo> unitInfoList = new List<BKETagTblInfo>();
                        unitInstDic.Add(fcsName, unitInfoList);
                        List<BKETagTblInfo> blockInfoList = new List<BKETagTblInfo>();
                        sfcblockDic.Add(fcsName, blockInfoList);
                    }
                }

                foreach (BKETagTblInfo info in residentUnitInstInfoList)
                {
                    // A tag is placed by its strStatinName, matched exactly against the FCS names.
                    // A tag whose station is not in fcsArray is dropped without any log.
                    if (unitInstDic.ContainsKey(info.strStatinName))
                    {
                        unitInstDic[info.strStatinName].Add(info);
                    }
                }

                foreach (BKETagTblInfo info in sfcBlockInfoList)
                {
                    if (sfcblockDic.ContainsKey(info.strStatinName))
                    {
                        sfcblockDic[info.strStatinName].Add(info);
                    }
                }

                // Each FCS's tags are sorted by strTagName with culture-aware string.Compare, so
                // leaves are added in name order. Example: tags B01 and A02 become A02, B01.
                foreach (string fcs in fcsArray)
                {
                    unitInstDic[fcs].Sort(
                        delegate(BKETagTblInfo t1, BKETagTblInfo t2)
                        {
                            return string.Compare(t1.strTagName, t2.strTagName);
                        }
                    );
                    sfcblockDic[fcs].Sort(
                        delegate(BKETagTblInfo t1, BKETagTblInfo t2)
                        {
                            return string.Compare(t1.strTagName, t2.strTagName);
                        }
                    );
                }

                // A sorted copy of fcsArray, so the FCS branches are created in name order
                // whatever order FCSList returned; fcsArray itself is left unchanged. Example:
                // FCS0201 and FCS0102 are built as FCS0102 first, then FCS0201.
                List<string> sortedFCSArray = new List<string>(fcsArray);
                sortedFCSArray.Sort();

                foreach (string fcsName in sortedFCSArray)
                {
                    // Within each FCS, the SFC block branch is filled before the resident unit
                    // branch, so both FUNCTION_BLOCK children exist once the loop finishes.
                    InitializeSfcBlockCheckerInFcs(args, fcsName, sfcblockDic[fcsName]); 
                    InitializeUnitInstCheckerInFcs(args, fcsName, unitInstDic[fcsName]);
                }

                #region ReccpeGroup??????

                string[] recipeGroupDirs = null;
                try
                {
                    if (!String.IsNullOrEmpty(args.RecipeDirectory))
                    {
                        // Only the top level is searched, with the FORMAT_RECIPE_GROUP wildcard.
                        // The names are then checked again against the PATTERN_OF_RECIPE_GROUP
                        // regex further down.
                        recipeGroupDirs = Directory.GetDirectories(
                        args.RecipeDirectory,
                        Misc.FORMAT_RECIPE_GROUP,
                        SearchOption.TopDirectoryOnly);
                    }
                }
                catch (UnauthorizedAccessException uae)
                {
                    // Each failure is logged and recipeGroupDirs stays null, so recipe groups are
                    // skipped while the FCS checker branches already built are kept. Exception
                    // types other than these three are not caught.
                    Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", uae);
                }
                catch (ArgumentException ae)
                {
                    Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
                }
                catch (IOException ioe)
                {
                    Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ioe);
                }

                if (recipeGroupDirs != null)
                {
                    foreach (string recipeGroupPath in recipeGroupDirs)
                    {
                        DirectoryInfo recipeGroup = new DirectoryInfo(recipeGroupPath);
                        // The regex test ignores case, so a group directory matches whatever the
                        // case of its name on disk.
                        if (Regex.IsMatch(recipeGroup.Name, Misc.PATTERN_OF_RECIPE_GROUP, RegexOptions.IgnoreCase))
                        {
                            InitializeRecipeGroupChecker(args, recipeGroup.Name);
                        }
                    }
                }
                #endregion
            }

            // Reached even when no recipe groups were found, so true here means only that the tag
            // and FCS queries succeeded.
            return true;
        }

        /// <summary>
        /// ?????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeSystemIncludeFileSearcher(ArgsParser args)
        {
            // Find-or-create pattern: look the branch up by a path built from the parent's path,
            // and add a new BranchNode only when the lookup returns null. Because branches are
            // reused when present, calling the initializers again does not create duplicate
            // branches.
            BaseNode dummyRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                Misc.NODE_NAME_OF_SYSTEM_SEBOL));

            if (dummyRootNode == null)
            {
                dummyRootNode = new BranchNode(Misc.NODE_NAME_OF_SYSTEM_SEBOL, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(dummyRootNode);
            }

            BaseNode includeFileNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRootNode.GetCurrentPath(),
                Misc.NODE_NAME_OF_SYSTEM_INCLUDE));

            if (includeFileNode == null)
            {
                // Only this include branch carries INCLUDE_FILE_COLUMN_NAMES; its parent and the
                // root use NONE_COLUMN_NAMES.
                includeFileNode = new BranchNode(
                    Misc.NODE_NAME_OF_SYSTEM_INCLUDE,
                    Misc.INCLUDE_FILE_COLUMN_NAMES);
                dummyRootNode.AddSubNode(includeFileNode);
            }

            // Both include branches already exist at this point. If the registry or folder read
            // below fails, they stay in the tree with no leaves.
            RegistryKey key = null;
            String topPath = String.Empty;

            try
            {
                // The key is opened read-only under HKEY_LOCAL_MACHINE. A null key means the
                // subkey is absent; that case is logged and the method returns false.
                key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WELBETOR\\CS3K\\COMMON", false);
                if (key == null)
                {
                    Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", String.Format("Register of {0} is not exist.", "SOFTWARE\\\\WELBETOR\\\\CS3K\\\\COMMON"));
                    return false;
                }
                // A TOP value that is missing or not a string gives null here, and the empty check
                // below then ends the method.
                topPath = key.GetValue("TOP") as String;
            }
            catch (SecurityException se)
            {
                // A SecurityException, UnauthorizedAccessException or any other exception is
                // logged and swallowed. topPath keeps its empty start value, so the test below
                // returns false.
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", se);
            }
            catch (UnauthorizedAccessException uae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", uae);
            }
            catch (Exception e)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", e);
            }

            if (String.IsNullOrEmpty(topPath))
            {
                return false;
            }

            // The include folder is a fixed subpath under the TOP directory read from the
            // registry.
            String directoryPath = Path.Combine(topPath, "eng", "BKSystem", "data", "ENG", "SEBOL", "INCLUDE");
            string[] includeFileNames = null; 
            try
            {
                // Only top-level *.h files are collected, with no recursion. Any exception is
                // logged and leaves includeFileNames null, so the method returns false.
                includeFileNames = Directory.GetFiles(
                    directoryPath,
                    "*.h",
                    SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (ArgumentException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (DirectoryNotFoundException de)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", de);
            }
            catch(Exception e)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", e);
            }

            if(includeFileNames == null)
            {
                return false;
            }
            foreach (string includeFileName in includeFileNames)
            {
                // An include key is built from the project name and the full file path. A null key
                // from the factory is skipped, so a file can be left out without any log.
                string[] keyArgs = new string[]{
                    args.EngProjectName,
                    includeFileName};

                BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.IncludeFile, keyArgs);
                if (aKey != null)
                {
                    includeFileNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                }
            }
            return true;
        }

        /// <summary>
        /// ?????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeProjectIncludeFileSearcher(ArgsParser args)
        {
            // ???????????
            string[] sfcScalTypePath = 
            {
                Misc.NODE_NAME_OF_SYSTEM_SEBOL, 
                Misc.NODE_NAME_OF_SYSTEM_INCLUDE, 
                "*" 
            };
            // The names gathered here are the node names that the wildcard path matches under the
            // system include branch. They are filled only if InitializeSystemIncludeFileSearcher
            // has already added nodes there.
            List<string> sfcScalTypeNames = new List<string>();

            List<BaseNode> nodelist = new List<BaseNode>();
            if (dummyRoot.FindNodesCollection(BaseNode.Combine(sfcScalTypePath), ref nodelist) && nodelist != null)
            {
                foreach (BaseNode node in nodelist)
                {
                    sfcScalTypeNames.Add(node.GetNodeName());
                }
            }

            // The project branch under the root is named by ProjectDisplayName. Every initializer
            // below finds or creates it again, because in Checker mode the searcher initializers
            // never run.
            BaseNode dummyRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (dummyRootNode == null)
            {
                dummyRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(dummyRootNode);
            }

            // Lookups below the root use a relative path that starts with the searched node's own
            // name, such as project name then child name.
            BaseNode includeFileNode = dummyRootNode.FindOneNode(
                BaseNode.Combine(
                dummyRootNode.GetNodeName(),
                Misc.NODE_NAME_OF_PROJECT_SEBOL));

            if (includeFileNode == null)
            {
                includeFileNode = new BranchNode(
                    Misc.NODE_NAME_OF_PROJECT_SEBOL,
                    Misc.NONE_COLUMN_NAMES);
                dummyRootNode.AddSubNode(includeFileNode);
            }

            // includeFileNode is the project sebol branch and IncludeFileNode is the project
            // include branch beneath it; the two names differ only in case.
            BaseNode IncludeFileNode = includeFileNode.FindOneNode(
                BaseNode.Combine(
                includeFileNode.GetNodeName(),
                Misc.NODE_NAME_OF_PROJECT_INCLUDE));

            if (IncludeFileNode == null)
            {
                IncludeFileNode = new BranchNode(
                    Misc.NODE_NAME_OF_PROJECT_INCLUDE,
                    Misc.INCLUDE_FILE_COLUMN_NAMES);
                includeFileNode.AddSubNode(IncludeFileNode);
            }

            CBKEFilePathWrapper wrapper = new CBKEFilePathWrapper();
            // The folder to scan comes from CBKEFilePathWrapper rather than from a fixed path. Any
            // non-SUCCEED result is logged and returns false, leaving the project include branch
            // without leaves.
            if (wrapper.InitProject(args.EngProjectName) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", "Fail to get path of include folder");
                return false;
            }

            String fileName = String.Empty;
            if (wrapper.GetSebolIncludePath(String.Empty, ref fileName) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", "Fail to get path of include folder");
                return false;
            }

            string[] includeFileNames = null;
            try
            {
                includeFileNames = Directory.GetFiles(
                    fileName, "*.h",
                    SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (ArgumentException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (DirectoryNotFoundException de)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", de);
            }
            catch(Exception e)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", e);
            }

            if(includeFileNames == null)
            {
                return false;
            }
            foreach (string includeFileName in includeFileNames)
            {
			    // FileInfo.Name is the file name plus extension without its folder, and that is
			    // what gets compared to the system node names.
			    FileInfo fileInfo = new FileInfo(includeFileName);
			    bool isRegister = false;
			    foreach(string name in sfcScalTypeNames)
			    {
				    // The comparison is case-insensitive because both sides are upper-cased.
				    // Example: a project file abc.H is skipped if a system node is named ABC.h.
				    if(fileInfo.Name.ToUpper() == name.ToUpper())
				    {
					    isRegister = true;
					    break;
				    }
			    }
			    if(!isRegister)
			    {
				    //?????
                    string[] keyArgs = new string[]{
                        args.EngProjectName,
                        includeFileName};

                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.IncludeFile, keyArgs);
                    if (aKey != null)
                    {
            	        IncludeFileNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
			    }
		    }
            return true;
        }

        /// <summary>
        /// Matrix?????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeMatrixSearcher(ArgsParser args)
        {
            // The matrix branch sits at project, then COMMON, then MATRIX. Only the MATRIX branch
            // carries MATRIX_COLUMN_NAMES.
            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            BaseNode commonNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                Misc.NODE_NAME_OF_COMMON));

            if (commonNode == null)
            {
                commonNode = new BranchNode(Misc.NODE_NAME_OF_COMMON, Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(commonNode);
            }

    		BaseNode sfcScalTypeNodeContainer = commonNode.FindOneNode(
	    		BaseNode.Combine(
			    commonNode.GetNodeName(),
    			Misc.NODE_NAME_OF_MATRIX));

		    if(sfcScalTypeNodeContainer == null)
    		{
			    sfcScalTypeNodeContainer = new BranchNode(Misc.NODE_NAME_OF_MATRIX, Misc.MATRIX_COLUMN_NAMES);
			    commonNode.AddSubNode(sfcScalTypeNodeContainer);
            }

            CBKEMatrixEpaWrapper wrapper = new CBKEMatrixEpaWrapper();
            if (wrapper.InitProject(args.EngProjectName) != Misc.SUCCEED)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", "Fail to get path of matrix folder");
                return false;
            }

            string[] epaNames = null;
            // Only matrices listed in Signal mode become keys. A failing call or a null list is
            // logged and returns false, leaving the MATRIX branch empty.
            if (wrapper.GetMatrixList(ref epaNames, MatrixMode.Signal) != Misc.SUCCEED || epaNames == null)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", "Fail to get path of matrix folder");
                return false;
            }

            foreach (string cmkNameExtended in epaNames)
            {
                // The file path is rebuilt from EngProjectDirectory, then Common and MATRIX, then
                // the listed name plus EDF_SUFFIX. Example: a name M1 gives <project
                // dir>\Common\MATRIX\M1 followed by the suffix.
                string fileName = Path.Combine(args.EngProjectDirectory, "Common", "MATRIX",
                    cmkNameExtended 
                    + Misc.EDF_SUFFIX);

                string[] keyArgs = new string[]{
                    args.EngProjectName,
                    fileName};

                BaseActionKey aMatrixKey = ActionKeyFactory.CreateKey(KeyType.Matrix, keyArgs);
                if (aMatrixKey != null)
                {
    			    sfcScalTypeNodeContainer.AddSubNode(new LeafNode(aMatrixKey, Misc.NONE_COLUMN_NAMES));
                }
            }
            return true;
        }

        /// <summary>
        /// RecipeOperation?????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeRecipeOperationSearcher(ArgsParser args)
        {
            // The recipe directory is tested before any node is made, so a project without one
            // gets no RECIPE branch from this method.
            if (String.IsNullOrEmpty(args.RecipeDirectory))
            {
                return false;
            }

            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            BaseNode recipeRootNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                Misc.NODE_NAME_OF_RECIPE));

            if (recipeRootNode == null)
            {
                recipeRootNode = new BranchNode(Misc.NODE_NAME_OF_RECIPE, Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(recipeRootNode);
            }

            BaseNode recipeOperationNode = recipeRootNode.FindOneNode(
                BaseNode.Combine(
                recipeRootNode.GetNodeName(),
                Misc.NODE_NAME_OF_RECIPE_OPERATION));

            if (recipeOperationNode == null)
            {
                recipeOperationNode = new BranchNode(Misc.NODE_NAME_OF_RECIPE_OPERATION, Misc.RECIPE_OPERATION_COLUMN_NAMES);
                recipeRootNode.AddSubNode(recipeOperationNode);
            }

            string[] operationNames = null;
            try
            {
                // The *.edf files directly under the OPERATIONS subfolder of the recipe directory
                // are collected. Only access and missing-folder errors are caught here; other
                // exceptions from GetFiles, such as an ArgumentException, leave the method and the
                // constructor.
                operationNames = Directory.GetFiles(
                Path.Combine(args.RecipeDirectory, "OPERATIONS"),
                "*.edf",
                SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (DirectoryNotFoundException de)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", de);
            }

            if (operationNames == null)
            {
                return false;
            }

            foreach (string operationName in operationNames)
            {
                // A recipe operation key takes three arguments: the project name, the recipe
                // directory and the operation file path.
                string[] keyArgs = new string[]{
                    args.EngProjectName,
                    args.RecipeDirectory,
                    operationName};

                BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.RecipeOperation, keyArgs);
                if (aKey != null)
                {
                    recipeOperationNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                }
            }
            return true;
        }

        private bool InitializeFcsSearcher(ArgsParser args, string fcsName)
        {

            // The FCS branch built here is shared with the checker initializers. SEQ_LIBRARY is
            // added under it here, and FUNCTION_BLOCK is added by the checker.
            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            // (1) $(FCS??)DIR
            BaseNode fcsDirNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                fcsName));

            if (fcsDirNode == null)
            {
                fcsDirNode = new BranchNode(
                    fcsName,
                    Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(fcsDirNode);
            }

            // (1)-(a) SEQ_LIBRARY
            BaseNode seqLibFileDirNode = fcsDirNode.FindOneNode(
                BaseNode.Combine(
                fcsDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_SEQ_LIBRARY));

            if (seqLibFileDirNode == null)
            {
                seqLibFileDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_SEQ_LIBRARY,
                    Misc.NONE_COLUMN_NAMES);
                fcsDirNode.AddSubNode(seqLibFileDirNode);
            }

            // (1)-(a)-i SEBOL_ USERFUNCTION
            BaseNode sebolUserFunctionDirNode = seqLibFileDirNode.FindOneNode(
                BaseNode.Combine(
                seqLibFileDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_SEBOL_USER_FUNCTION));

            if (sebolUserFunctionDirNode == null)
            {
                sebolUserFunctionDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_SEBOL_USER_FUNCTION,
                    Misc.SEBOL_FUNCTION_COLUMN_NAMES);
                seqLibFileDirNode.AddSubNode(sebolUserFunctionDirNode);
            }

            // (1)-(a)-i-1 SEBOL_ USERFUNCTION??????
            List<string> sebolUserFunctionNames = EdaWrapperDBIF.GetSeqLibFileList(
                SeqLibFileType.SebolUserFunction,
                fcsName);

            if (sebolUserFunctionNames != null)
            {
                foreach (string sebolUserFunctionName in sebolUserFunctionNames)
                {
                    // The path is assembled from the project directory, the FCS name, the library
                    // folder and the name plus EDF_SUFFIX. Example: FCS0101 with function F1 gives
                    // <project dir>\FCS0101\SEQ_LIBRARY\SEBOL_USER_FUNCTION\F1 followed by the
                    // suffix.
                    string fileName = Path.Combine(args.EngProjectDirectory, fcsName, "SEQ_LIBRARY", "SEBOL_USER_FUNCTION",
                        sebolUserFunctionName 
                        + Misc.EDF_SUFFIX);

                    // Sequence-library keys take three arguments, the FCS name included, unlike
                    // the two-argument include and matrix keys.
                    string[] keyArgs = new string[]{
                        args.EngProjectName,
                        fcsName,
                        fileName};

                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.Sebol, keyArgs);
                    if (aKey != null)
                    {
                        sebolUserFunctionDirNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }

            // (1)-(a)-ii SFC_SEQUENCE
            BaseNode sfcSequenceDirNode = seqLibFileDirNode.FindOneNode(
                BaseNode.Combine(
                seqLibFileDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_SFC_SEQUENCE));

            if (sfcSequenceDirNode == null)
            {
                sfcSequenceDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_SFC_SEQUENCE,
                    Misc.SFC_SEQUENCE_COLUMN_NAMES);
                seqLibFileDirNode.AddSubNode(sfcSequenceDirNode);
            }

            // (1)-(a)-ii-1 SFC_SEQUNCE????
            List<string> sfcSequenceNames = EdaWrapperDBIF.GetSeqLibFileList(
                SeqLibFileType.SFCSequence,
                fcsName);

            if (sfcSequenceNames != null)
            {
                foreach (string sfcSequenceName in sfcSequenceNames)
                {
                    string fileName = Path.Combine(args.EngProjectDirectory, fcsName, "SEQ_LIBRARY", "SFC_SEQUENCE",
                        sfcSequenceName 
                        + Misc.EDF_SUFFIX);

                    string[] keyArgs = new string[]{
                        args.EngProjectName,
                        fcsName,
                        fileName};

                    // The same three arguments as above, but with KeyType.SfcSequence, so the
                    // factory builds a different kind of key from the same shape of input.
                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.SfcSequence, keyArgs);
                    if (aKey != null)
                    {
                        sfcSequenceDirNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }

            // (1)-(a)-iii UNIT_PROCEDURE
            BaseNode unitProcedureDirNode = seqLibFileDirNode.FindOneNode(
                BaseNode.Combine(
                seqLibFileDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_UNIT_PROCEDURE));

            if (unitProcedureDirNode == null)
            {
                unitProcedureDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_UNIT_PROCEDURE,
                    Misc.UNIT_PROCEDURE_COLUMN_NAMES);
                seqLibFileDirNode.AddSubNode(unitProcedureDirNode);
            }

            // (1)-(a)-iii-1 UNIT_PROCEDURE????
            List<string> unitProcedureNames = EdaWrapperDBIF.GetSeqLibFileList(
                SeqLibFileType.UnitProcedure, fcsName);

            if (unitProcedureNames != null)
            {
                foreach (string unitProcedureName in unitProcedureNames)
                {
                    string fileName = Path.Combine(args.EngProjectDirectory, fcsName, "SEQ_LIBRARY", "UNIT_PROCEDURE",
                        unitProcedureName 
                        + Misc.EDF_SUFFIX);

                    string[] keyArgs = new string[]{
                        args.EngProjectName,
                        fcsName,
                        fileName};

                    // Unit procedure keys follow the same pattern under
                    // UNIT_PROCEDURE_COLUMN_NAMES.
                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.UnitProcedure, keyArgs);
                    if (aKey != null)
                    {
                        unitProcedureDirNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// ????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeRecipeGroupChecker(ArgsParser args, string recipeGroup)
        {
            // The caller only passes group names found under RecipeDirectory, but this method
            // tests the directory again on its own.
            if (String.IsNullOrEmpty(args.RecipeDirectory))
            {
                return false;
            }

            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            BaseNode recipeRootNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                Misc.NODE_NAME_OF_RECIPE));

            if (recipeRootNode == null)
            {
                recipeRootNode = new BranchNode(Misc.NODE_NAME_OF_RECIPE, Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(recipeRootNode);
            }

            BaseNode recipeGroupNode = recipeRootNode.FindOneNode(
                BaseNode.Combine(
                recipeRootNode.GetNodeName(),
                recipeGroup));

            if (recipeGroupNode == null)
            {
                // The group branch is named after the group directory and carries
                // RECIPE_COLUMN_NAMES. Its leaves are the recipes found in that directory.
                recipeGroupNode = new BranchNode(recipeGroup, Misc.RECIPE_COLUMN_NAMES);
                recipeRootNode.AddSubNode(recipeGroupNode);
            }

            string[] recipeNames = null;
            try
            {
                // Every top-level subdirectory of the group is listed. The regex below then keeps
                // only those whose names match PATTERN_OF_RECIPE, ignoring case.
                recipeNames = Directory.GetDirectories(
                Path.Combine(args.RecipeDirectory, recipeGroup),
                "*",
                SearchOption.TopDirectoryOnly);
            }
            catch (UnauthorizedAccessException ae)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", ae);
            }
            catch (DirectoryNotFoundException de)
            {
                Logger.SetExceptionLog(LogType.SysOperationError, 0, "KeyContainer", de);
            }

            if (recipeNames == null)
            {
                return false;
            }

            foreach (string recipeNameExtended in recipeNames)
            {
                DirectoryInfo dInfo = new DirectoryInfo(recipeNameExtended);
                if (Regex.IsMatch(dInfo.Name, Misc.PATTERN_OF_RECIPE, RegexOptions.IgnoreCase))
                {
                    // A recipe key gets four arguments: the project name, the group name, the
                    // recipe directory name and its full path.
                    string[] keyArgs = new string[]{
                        args.EngProjectName,
                        recipeGroup,
                        dInfo.Name,
                        recipeNameExtended};

                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.Recipe, keyArgs);
                    if (aKey != null)
                    {
                        recipeGroupNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ??????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeSfcBlockCheckerInFcs(ArgsParser args, string fcsName, List<BKETagTblInfo> sfcBlockInfoList)
        {
            // The lists passed in by InitializeChecker come from the dictionary and are never
            // null, so this guard only matters for other callers.
            if (sfcBlockInfoList == null)
            {
                return false;
            }

            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            // (1) $(FCS??)DIR
            BaseNode fcsDirNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                fcsName));

            if (fcsDirNode == null)
            {
                fcsDirNode = new BranchNode(
                    fcsName,
                    Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(fcsDirNode);
            }

            // (1)-(c) FUNCTION_BLOCK
            BaseNode functionBlockDirNode = fcsDirNode.FindOneNode(
                BaseNode.Combine(
                fcsDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_FUNCTION_BLOCK));

            if (functionBlockDirNode == null)
            {
                functionBlockDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_FUNCTION_BLOCK,
                    Misc.NONE_COLUMN_NAMES);
                fcsDirNode.AddSubNode(functionBlockDirNode);
            }

            // (1)-(c)-i SFC_BLOCK
            BaseNode sfcBlockDirNode = functionBlockDirNode.FindOneNode(
                BaseNode.Combine(
                functionBlockDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_SFC_BLOCK));

            if (sfcBlockDirNode == null)
            {
                sfcBlockDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_SFC_BLOCK,
                    Misc.SFC_BLOCK_COLUMN_NAMES);
                functionBlockDirNode.AddSubNode(sfcBlockDirNode);
            }

            // (1)-(c)-i-1 SFC_BLOCK????
            foreach (BKETagTblInfo info in sfcBlockInfoList)
            {
                String fileName = String.Empty;
                // The file path is resolved from the tag's strFileName and strTagName. A result
                // other than 0 skips the tag without a log.
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(fcsName, info.strFileName, info.strTagName, ref fileName)
                    == 0)
                {
                    // Unlike the searcher keys, the arguments are an object[] that ends with the
                    // tag record itself, so the key receives the whole BKETagTblInfo row.
                    object[] keyArgs = new object[]{
                        args.EngProjectName,
                        fcsName,
                        fileName,
                        info};

                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.SfcBlock, keyArgs);

                    if (aKey != null)
                    {
                        sfcBlockDirNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// ?????????????????
        /// </summary>
        /// <param name="args">??????I/F</param>
        /// <returns>?????????</returns>
        private bool InitializeUnitInstCheckerInFcs(ArgsParser args, string fcsName, List<BKETagTblInfo> unitInstInfoList)
        {
            if (unitInstInfoList == null)
            {
                return false;
            }

            BaseNode projectRootNode = dummyRoot.FindOneNode(
                BaseNode.Combine(
                dummyRoot.GetCurrentPath(),
                args.ProjectDisplayName));

            if (projectRootNode == null)
            {
                projectRootNode = new BranchNode(args.ProjectDisplayName, Misc.NONE_COLUMN_NAMES);
                dummyRoot.AddSubNode(projectRootNode);
            }

            // (1) $(FCS??)DIR
            BaseNode fcsDirNode = projectRootNode.FindOneNode(
                BaseNode.Combine(
                projectRootNode.GetNodeName(),
                fcsName));

            if (fcsDirNode == null)
            {
                fcsDirNode = new BranchNode(
                    fcsName,
                    Misc.NONE_COLUMN_NAMES);
                projectRootNode.AddSubNode(fcsDirNode);
            }

            // (1)-(c) FUNCTION_BLOCK
            BaseNode functionBlockDirNode = fcsDirNode.FindOneNode(
                BaseNode.Combine(
                fcsDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_FUNCTION_BLOCK));

            if (functionBlockDirNode == null)
            {
                functionBlockDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_FUNCTION_BLOCK,
                    Misc.NONE_COLUMN_NAMES);
                fcsDirNode.AddSubNode(functionBlockDirNode);
            }

            // (1)-(c)-iv RESIDENT_UNIT_INSTRUMENT
            BaseNode residentUnitInstrumentDirNode = functionBlockDirNode.FindOneNode(
                BaseNode.Combine(
                functionBlockDirNode.GetNodeName(),
                Misc.NODE_NAME_OF_RESIDENT_UNIT_INSTRUMENT));

            if (residentUnitInstrumentDirNode == null)
            {
                residentUnitInstrumentDirNode = new BranchNode(
                    Misc.NODE_NAME_OF_RESIDENT_UNIT_INSTRUMENT,
                    Misc.RESIDENT_UNIT_INSTRUMENT_COLUMN_NAMES);
                functionBlockDirNode.AddSubNode(residentUnitInstrumentDirNode);
            }

            // (1)-(c)-iv-1 ?????????????
            foreach (BKETagTblInfo info in unitInstInfoList)
            {
                // ??ProjectFile?????????????????????
                String fileName = String.Empty;
                // The path is resolved the same way as for SFC blocks, and a tag whose lookup does
                // not return 0 gets no leaf.
                if (EdaWrapperDBIF.FilePath.GetFCSBlockPathByName(fcsName, info.strFileName, info.strTagName, ref fileName)
                    == 0)
                {
                    object[] keyArgs = new object[]{
                        args.EngProjectName,
                        fcsName,
                        fileName,
                        info};

                    // The tag record is again passed whole, here as the last argument of a
                    // ResidentUnitInstrument key.
                    BaseActionKey aKey = ActionKeyFactory.CreateKey(KeyType.ResidentUnitInstrument, keyArgs);

                    if (aKey != null)
                    {
                        residentUnitInstrumentDirNode.AddSubNode(new LeafNode(aKey, Misc.NONE_COLUMN_NAMES));
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// ????????????????????ActionKeyCollection??????????ActionKey???????
        /// </summary>
        public void Reset(bool initializeFlag)
        {
            // With true, InitializeStatus runs over the whole tree before the keys are gathered.
            // With false, node states are kept as they are.
            if (initializeFlag)
            {
                dummyRoot.InitializeStatus();
            }

            // A new list replaces the old one, so keys gathered by an earlier Reset are dropped,
            // and the index goes back to before the first key.
            activedKeys = new List<LeafNode>();
            this.activedKeysIndex = -1;

            // This order sets the order of activedKeys: system includes, project includes,
            // matrices, each FCS's SEBOL user functions, SFC sequences and unit procedures, recipe
            // operations, then each FCS's SFC blocks and resident units, and last the recipe
            // groups.
            ResetSearcher();
            ResetChecker();
        }

        /// <summary>
        /// ??????????????Searcher??????????ActionKeyCollection??????????ActionKey???????
        /// </summary>
        private void ResetSearcher()
        {
            BaseNode targetNode = null;
            bool pathExist;

            /**
             * ?????????????????????
             * *INCLUDE\\*.h
             */
            string[] commonIncludeFile = 
            {
                Misc.NODE_NAME_OF_SYSTEM_SEBOL, 
                Misc.NODE_NAME_OF_SYSTEM_INCLUDE, 
            };
            targetNode = dummyRoot.FindOneNode(BaseNode.Combine(commonIncludeFile));
            // The is BranchNode test is also false for null, so a branch that was never created is
            // simply skipped.
            if (targetNode is BranchNode)
            {
                targetNode.GetCheckedActionKey(ref activedKeys);
            }

            /**
             * ?????? include??????
             * *INCLUDE\\*.h
             */
            string[] dirPathOfProjIncFile =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_PROJECT_SEBOL,
                Misc.NODE_NAME_OF_PROJECT_INCLUDE,
            };

            targetNode =  dummyRoot.FindOneNode(BaseNode.Combine(dirPathOfProjIncFile));
            if (targetNode is BranchNode)
            {
                targetNode.GetCheckedActionKey(ref activedKeys);
            }


            // EPA???{PJT??DIR}????COMMON\\MATRIX\\*.EDF
            string[] dirPathOfMatrix =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_COMMON,
                Misc.NODE_NAME_OF_MATRIX
            };

            targetNode = dummyRoot.FindOneNode(BaseNode.Combine(dirPathOfMatrix));
            if (targetNode is BranchNode)
    		{
                targetNode.GetCheckedActionKey(ref activedKeys);
            }

            /**
             * ????????????????
             * SEQ_LIBRARY\\SEBOL_USER_FUNCTION
             * SEQ_LIBRARY\\SFC_SEQUENCE
             * SEQ_LIBRARY\\UNIT_PROCEDURE
             */
            List<BaseNode> fcsNodelist = new List<BaseNode>();
            string[] dirPathOfFcsFolder =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_FCS,
                Misc.NODE_NAME_OF_SEQ_LIBRARY
            };
            // The result counts only when the call returns true and the list is non-null. Each
            // node returned is then searched for its three sequence-library children.
            pathExist = dummyRoot.FindNodesCollection(BaseNode.Combine(dirPathOfFcsFolder), ref fcsNodelist);

            if (pathExist && fcsNodelist != null)
            {
                foreach(BaseNode fcsNode in fcsNodelist)
			    {			
				    // For each node, the three children are searched and appended in a fixed
				    // order, so keys of one node are grouped together in the list.
				    targetNode = fcsNode.FindOneNode(BaseNode.Combine(fcsNode.GetNodeName(),Misc.NODE_NAME_OF_SEBOL_USER_FUNCTION));
				    if(targetNode is BranchNode)
				    {
					    targetNode.GetCheckedActionKey(ref activedKeys);
				    }
    				
				    targetNode = fcsNode.FindOneNode(BaseNode.Combine(fcsNode.GetNodeName(),Misc.NODE_NAME_OF_SFC_SEQUENCE));
				    if(targetNode is BranchNode)
				    {
					    targetNode.GetCheckedActionKey(ref activedKeys);
				    }

				    targetNode = fcsNode.FindOneNode(BaseNode.Combine(fcsNode.GetNodeName(),Misc.NODE_NAME_OF_UNIT_PROCEDURE));
				    if(targetNode is BranchNode)
				    {
					    targetNode.GetCheckedActionKey(ref activedKeys);
				    }
			    }
            }
            /**
             * RECIPE\\OPERATION
             */
            string[] dirPathOfRecipeOpe =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_RECIPE,
                Misc.NODE_NAME_OF_RECIPE_OPERATION
            };

            targetNode = dummyRoot.FindOneNode(BaseNode.Combine(dirPathOfRecipeOpe));
            if (targetNode is BranchNode)
            {
                targetNode.GetCheckedActionKey(ref activedKeys);
            }
        }

        /// <summary>
        /// ???????????????Checker??????????ActionKeyCollection??????????ActionKey???????
        /// </summary>
        private void ResetChecker()
        {
            BaseNode targetNode = null;

            /**
             * FCS????DIR/FUNCTION_BLOCK/SFC_BLOCK
             * ?????????
             */
            List<BaseNode> fcsNodelist = new List<BaseNode>();
            string[] dirPathOfFcsFolder =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_FCS,
                Misc.NODE_NAME_OF_FUNCTION_BLOCK
            };
            // Same pattern as the searcher side, but under FUNCTION_BLOCK, and with the SFC block
            // child appended before the resident unit child.
            bool pathExist = dummyRoot.FindNodesCollection(BaseNode.Combine(dirPathOfFcsFolder), ref fcsNodelist);

            if (pathExist && fcsNodelist != null)
            {
                foreach(BaseNode fcsNode in fcsNodelist)
			    {			
				    targetNode = fcsNode.FindOneNode(BaseNode.Combine(fcsNode.GetNodeName(),Misc.NODE_NAME_OF_SFC_BLOCK));
				    if(targetNode is BranchNode)
				    {
					    targetNode.GetCheckedActionKey(ref activedKeys);
				    }

				    targetNode = fcsNode.FindOneNode(BaseNode.Combine(fcsNode.GetNodeName(),Misc.NODE_NAME_OF_RESIDENT_UNIT_INSTRUMENT));
                    if (targetNode is BranchNode)
                    {
                        targetNode.GetCheckedActionKey(ref activedKeys);
                    }
                }

            }
            /**
             * RECIPE????????DIR?????
             */
            string[] dirPathOfRecipeFolder =
            {
                containerArgs.ProjectDisplayName,
                Misc.NODE_NAME_OF_RECIPE,
                Misc.NODE_NAME_OF_RECIPE_GROUP
            };
            List<BaseNode> nodelist = new List<BaseNode>();
            pathExist = dummyRoot.FindNodesCollection(BaseNode.Combine(dirPathOfRecipeFolder), ref nodelist);

            if (pathExist && nodelist != null)
            {
                // Each node matched by the recipe group path adds its keys directly, without a
                // further child lookup.
                foreach (BaseNode node in nodelist)
                {
                    node.GetCheckedActionKey(ref activedKeys);
                }
            }
        }

        /// <summary>
        /// ?????Current?????????
        /// </summary>
        /// <returns>?????????????true???????????false???????</returns>
        public bool MoveNext()
        {
            // Before the first Reset there is no list, so iteration ends at once.
            if (activedKeys == null)
            {
                return false;
            }

            activedKeysIndex++;

            // Example with 2 keys: the first call moves to index 0 and returns true, the second to
            // 1 and returns true, and the third to 2 and returns false.
            if (activedKeys.Count <= activedKeysIndex)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ???????ActionKeyCollection????????????????????????
        /// </summary>
        public object Current
        {
            get
            {
                // Past the end, or with no list, the result is null. Otherwise it is the LeafNode
                // at the index, returned as object, so callers have to cast it.
                if (activedKeys == null || activedKeys.Count <= activedKeysIndex)
                {
                    return null;
                }

                return activedKeys[activedKeysIndex];
            }
        }

        /// <summary>
        /// ???????????XmlDocument??
        /// </summary>
        /// <param name="treeviewXmlDoc">???????XmlDcoument??</param>
        /// <returns>?????</returns>
        public bool GetTreeviewXmlDocument(ref XmlDocument treeviewXmlDoc)
        {
            // A new document replaces whatever the caller's reference held. The element named
            // dummy is created from it but never attached; it only serves as a parent for
            // AppendTreeviewXmlNode.
            treeviewXmlDoc = new XmlDocument();

            XmlNode dummyNode = treeviewXmlDoc.CreateNode(XmlNodeType.Element, "dummy", "");

            XmlNode subNode = dummyRoot.AppendTreeviewXmlNode(ref dummyNode);
            if (subNode != null)
            {
                // The node returned for the root becomes the document element. If it is null, the
                // caller gets an empty document, and the method still returns true.
                treeviewXmlDoc.AppendChild(subNode);
            }

            dummyNode = null;
            return true;
        }

        /// <summary>
        /// ????????????????????????????????????????
        /// </summary>
        /// <param name="nodePath">???????????????????????????????????????????????BaseNode.Combine???????</param>
        /// <param name="keyNodesList">???????????????????????????????XmlNode??</param>
        /// <returns>?????</returns>
        public bool GetKeyListXmlOnTreeNode(string nodePath, ref XmlDocument keyNodesList)
        {
            // nodePath is looked up from the root. A missing node is logged, the out document is
            // set to null, and false is returned.
            BaseNode targetNode = dummyRoot.FindOneNode(nodePath);
            if (targetNode == null)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", String.Format("Specified node of {0} is not found.", nodePath));
                keyNodesList = null;
                return false;
            }
            targetNode.GetSubnodesListXml(ref keyNodesList);

            return true;
        }

        /// <summary>
        /// ?????????ActionOutcome?XmlDocument???
        /// </summary>
        /// <param name="nodePath">??????????????BaseNode.Combine???????</param>
        /// <param name="keyName">??????????????????????????????</param>
        /// <param name="actionOutcomeDataSet">?????ActionOutcome?XmlDocument???</param>
        /// <returns>?????</returns>
        public bool GetActionOutcomeListForKey(string nodePath, string keyName, ref DataSet actionOutcomeDataSet)
        {
            // The key is found by its leaf path, which is nodePath joined with keyName. The
            // as-cast makes a branch node at that path count as not found.
            string keyPath = BaseNode.Combine(nodePath, keyName);
            LeafNode targetLeafNode = dummyRoot.FindOneNode(keyPath) as LeafNode;
            if (targetLeafNode == null)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", string.Format("Specified node of {0} is not found.", nodePath));
                // On failure the caller gets an empty DataSet rather than null, so it can bind the
                // result without a null check.
                actionOutcomeDataSet = new DataSet();
                return false;
            }

            targetLeafNode.Key.GetActionOutcomeListDataSet(ref actionOutcomeDataSet);

            return true;
        }

        /// <summary>
        /// ?????????checkbox?????????????
        /// </summary>
        /// <param name="nodePath">????????????????????????????????BaseNode.Combine???????</param>
        /// <param name="value">Checked value to set.</param>
        /// <returns>?????</returns>
        public bool SetNodeAndSubnodeCheckbox(string nodePath, bool value)
        {
            // The path is looked up from the root, like the other lookup methods.
            BaseNode targetNode = dummyRoot.FindOneNode(nodePath);
            if (targetNode == null)
            {
                Logger.SetLog(LogType.SysOperationError, 0, "KeyContainer", string.Format("Specified node of {0} is not found.", nodePath));
                return false;
            }
            // The value is set on the found node. activedKeys is rebuilt only by Reset, so a
            // change shows up in iteration only after the next Reset.
            targetNode.SetCheckedValue(value);

            return true;
        }
    }
}
