using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using System.Text.RegularExpressions;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// TrainName.edf File is used to represent the class.
    /// </summary>
    internal class TrainPathDef
    {
        private string filePath;

        private Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper.BKETrainPathUnitInfo[] trainPathUnitArray;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">TrainName.edf File Path</param>
        /// <param name="projectName"> Identifies the project name, not used.</param>
        public TrainPathDef(string path, string projectName)
        {
            this.filePath = string.Empty;
            // The path is used only to find the recipe group number. Train and path data are read
            // from the database, not from this file.
            this.filePath = path;  // Example: C:\NS\EFTSDATA\RG1\TrainName.edf

            /* TrainName.edf file format:
             * 
             * [Train1]
             * [Path1]
             * unit0
             * 
             * [Train2]
             * [Path2]
             * 
             * unit2
             * unit3
             * 
             * 
             * [Train3]
             * [Path3]
             * unit1
             */

            string errorMsg = string.Empty;

            // GetRecipeGroupNo returns 0 when the path does not fit, so it fails the range check
            // below.
            int recipeGroupNo = GetRecipeGroupNo(filePath);

            if (recipeGroupNo >= Misc.MIN_NUM_RECIPE_GRUOP && recipeGroupNo <= Misc.MAX_NUM_RECIPE_GROUP)
            {
                // Read information from the DB
                if (EdaWrapperDBIF.BatchEpaPrcMng.TrainPathUnitList(recipeGroupNo, ref trainPathUnitArray, null, null) != Misc.SUCCEED)
                {
                    errorMsg = string.Format("Fail to get the Train path definition of recipe group {0} in constructor of TrainPathDef {1}.", recipeGroupNo, path);
                    Logger.SetLog(LogType.Error, 0UL,
                        GetType().Name, errorMsg);

                    // An IOException is thrown without a message; the details are only in the log.
                    throw new IOException();
                }
            }
            else
            {
                errorMsg = string.Format("Can not file the TrainName.edf file of recipe group {0}.", recipeGroupNo);
                Logger.SetLog(LogType.Error, 0UL,
                    GetType().Name, errorMsg);
                throw new IOException();
            }
        }

        /// <summary>
        /// To use the train name and path name to acquire information about the unit from the TrainName.edf file.
        /// </summary>
        /// <param name="trainPathInfo">Train name and path name</param>
        /// <param name="unitInstNameArray">Information that is stored in the instrument of the unit array name.</param>
        /// <returns>True: operations succeeded, False: failure</returns>
        public bool GetUnitInstListByTrainPath(BKETrainPathNameInfo trainPathInfo, ref string[] unitInstNameArray)
        {
            bool result = false;

            // This is null only if the database call succeeded without filling the array.
            if (this.trainPathUnitArray == null)
            {
                return false;
            }

            for (int i = 0; i < trainPathUnitArray.Length; i++)
            {
                // Train and path names are compared with case-sensitive Equals. The first match
                // wins, so duplicate train/path entries after it are never seen.
                if (this.trainPathUnitArray[i].strTrain.Equals(trainPathInfo.TrainName) &&
                    this.trainPathUnitArray[i].strPath.Equals(trainPathInfo.PathName) &&
                    this.trainPathUnitArray[i].aryUnit != null)
                {
                    // A copy of the unit array is returned, so callers cannot change the stored
                    // unit list.
                    unitInstNameArray = new string[trainPathUnitArray[i].aryUnit.Length];
                    this.trainPathUnitArray[i].aryUnit.CopyTo(unitInstNameArray, 0);
                    result = true;
                    break;
                }
            }

            return result;
        }

        public bool IsTrainExisted(string trainName)
        {
            bool isExisted = false;

            if (string.IsNullOrEmpty(trainName) || trainPathUnitArray == null)
            {
                return false;
            }

            for (int i = 0; i < trainPathUnitArray.Length; i++)
            {
                // A null strTrain in any entry throws NullReferenceException here.
                if (this.trainPathUnitArray[i].strTrain.Equals(trainName))
                {
                   isExisted = true;
                   break;
                }
            }

            return isExisted;
        }

        public bool IsPathExisted(string trainName, string pathName)
        {
            bool isExisted = false;   

            if (string.IsNullOrEmpty(trainName) || string.IsNullOrEmpty(pathName) || trainPathUnitArray == null)
            {
                return false;
            }

            for (int i = 0; i < trainPathUnitArray.Length; i++)
            {
                if (this.trainPathUnitArray[i].strTrain.Equals(trainName) && this.trainPathUnitArray[i].strPath.Equals(pathName))
                {
                   isExisted = true;
                   break;
                }
            }
            
            return isExisted;
        }

        /// <summary>
        /// Get the RG number (based on the file path)
        /// </summary>
        /// <param name="trainPathFilePath">TrainName.edf file path C:\NS\EFTSDATA\RG1\TrainName.edf</param>
        /// <returns>RG number.Example: 1 in C:\NS\EFTSDATA\RG1\TrainName.edf</returns>
        private int GetRecipeGroupNo(string trainPathFilePath)
        {
            // 0 is returned for a null or empty path, for a path with no parent directory, and for
            // a directory name that does not match the pattern.
            int recipeGroupNo = 0;

            if (!string.IsNullOrEmpty(trainPathFilePath))
            {
                string recipeGroupName = string.Empty;

                // Remove the file name and get the directory name. Example: C:\NS\EFTSDATA\RG1
                int indexOfBlackSlash = trainPathFilePath.LastIndexOf(Path.DirectorySeparatorChar);
                // A separator at index 0 is not accepted, so a path like "\TrainName.edf" gives no
                // recipe group.
                if (indexOfBlackSlash > 0)
                {
                    recipeGroupName = trainPathFilePath.Substring(0, indexOfBlackSlash);

                    // Gets the Last Level of directory name, Example: RG1
                    indexOfBlackSlash = recipeGroupName.LastIndexOf(Path.DirectorySeparatorChar);

                    if (indexOfBlackSlash > 0)
                    {
                        recipeGroupName = recipeGroupName.Substring(indexOfBlackSlash + 1);

                        if (Regex.IsMatch(recipeGroupName, Misc.PATTERN_OF_RECIPE_GROUP))
                        {
                            // Remove RG to obtain the number. Example: 1 in RG1.
                            recipeGroupNo = int.Parse(recipeGroupName.Substring("RG".Length));
                        }
                    }
                }
            }

            return recipeGroupNo;
        }
    }
}
