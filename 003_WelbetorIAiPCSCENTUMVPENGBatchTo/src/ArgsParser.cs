/*
 * Parses the tool's command-line arguments in one pass inside the constructor and exposes the
 * results as read-only properties. Each switch is matched exactly and may appear only once. Most
 * switches take the next argument as their value. A repeated switch, a missing or invalid value,
 * or a missing required switch throws ArgumentException, so an instance that gets constructed
 * holds a complete, validated set. -SPN, -SP and one of -S or -C are required, -RPN and -RP must
 * be given together, and -T is accepted only together with -E.
 */
using System;
using System.IO;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// Summary description for ArgsParser.
    /// </summary>
    public class ArgsParser
    {
        /// <summary>
        /// Set from the value after -SPN, which must be 1 to 8 characters long.
        /// </summary>
        private string engProjectName;
        private string engProjectDirectory;
        /// <summary>
        /// Set from the value after -RPN, which has the same 1-to-8-character rule. It stays empty
        /// when no recipe project is given.
        /// </summary>
        private string recipeProjectName;
        /// <summary>
        /// Holds the -RP value with a "Recipe" subfolder appended, not the raw argument.
        /// </summary>
        private string recipeDirectory;
          
        /// <summary>
        /// Starts as ActionMode.All, but construction throws unless -S or -C is present, so a
        /// constructed parser holds Searcher or Checker.
        /// </summary>
        private ActionMode keyLoadMode;
        /// <summary>
        /// Becomes true only when -E is given with a valid folder value.
        /// </summary>
        private bool isExport;

        /// <summary>
        /// The folder is not checked for existence. The only test is that the value does not begin
        /// with "-".
        /// </summary>
        private string exportDirectory; //CSV file directory
        /// <summary>
        /// Set by -T, which is rejected at the end unless -E was also given.
        /// </summary>
        private bool isDateFolder;


        /// <summary>
        /// SystemView project name
        /// </summary>
        public string EngProjectName
        {
            get { return engProjectName; }
        }

        /// <summary>
        /// SystemView project directory
        /// </summary>
        public string EngProjectDirectory
        {
            get { return engProjectDirectory; }
        }

        /// <summary>
        /// RecipeView recipe project name
        /// </summary>
        public string RecipeProjectName
        {
            get { return recipeProjectName; }
        }

        /// <summary>
        /// Recipe db folder
        /// </summary>
        public string RecipeDirectory
        {
            get { return recipeDirectory; }
        }

        /// <summary>
        /// display project name
        /// </summary>
        public string ProjectDisplayName
        {
            get
            {
                // Falls back to the SystemView name when no recipe project was given. For example,
                // "-SPN ABC" alone gives "ABC", and adding "-RPN R1" gives "R1".
                if ((recipeProjectName == null) || (recipeProjectName == String.Empty))
                {
                    return engProjectName;
                }
                else
                {
                    return recipeProjectName;
                }
            }
        }

        /// <summary>
        /// load mode
        /// </summary>
        public ActionMode KeyLoadMode
        {
            get { return keyLoadMode; }
        }
        /// <summary>
        /// export data to csv flag 
        /// </summary>
        public bool IsExport
        {
            get { return isExport; }
        }
        /// <summary>
        /// export data to csv folder path
        /// </summary>
        public string ExportDirectory
        {
            get { return exportDirectory; }
        }
        /// <summary>
        /// if underFolder is true, then export data to a dateNow folder
        /// </summary>
        public bool IsDateFolder
        {
            get { return isDateFolder; }
        }

        /// <summary>
        /// Construction
        /// </summary>
        /// <param name="args"></param>
        public ArgsParser(string[] args)
        {
            //default initialization        
            
            engProjectName = string.Empty;             
            // Optional values default to empty strings so their getters return String.Empty rather
            // than null when the switch is absent.
            recipeProjectName = string.Empty;
            
            engProjectDirectory = string.Empty;           
            recipeDirectory = string.Empty;
                 
            // This default is always replaced, because the final checks demand -S or -C.
            keyLoadMode = ActionMode.All;
            isExport = false;
            exportDirectory = string.Empty;
            isDateFolder = false;
            
            //flag of menu isFlag
            //0r.n-m		project name non null and less  nine
            //1s.n-m		source path 
            //2R.n-m		Recipe path
            //3key load mode
            //4Export data to CSV flag
            //5Under Date folder
            //6RecipeView project name
            bool[] isFlag ={ false, false, false, false, false, false, false };

            // Set after a switch consumes its value so that the next iteration skips that value.
            // This is why "-SPN -S" takes "-S" as the project name instead of as the mode switch.
            bool jumpOverN = false;

            for (int i = 0; i < args.Length; i++)
            {
                // Resetting before continuing means only the single argument right after a value
                // switch is skipped.
                if (jumpOverN)
                {
                    jumpOverN = false;
                    continue;
                }
                
                // The switch tests are separate ifs rather than else-ifs. Because they compare the
                // whole argument exactly, each argument matches at most one of them, and arguments
                // matching none are ignored.
                if (args[i] == "-SPN")
                {
                    

                    if (isFlag[0] == true)
                    {
                        // The index in the message is the position of the second occurrence, since
                        // the first one already set the flag.
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!",i.ToString()));
                    }

                    // A switch that is the last argument has no value and is rejected here.
                    if (args.Length > i + 1)
                    {
                        engProjectName = args[i + 1];
                    }
                    else
                    {
                        throw new ArgumentException("SystemView project name error!");
                    }

                    // An eight-character name is accepted and a nine-character one throws. The
                    // value is not checked for a leading "-", unlike -E.
                    if (string.IsNullOrEmpty(engProjectName) || engProjectName.Length > 8)
                    {
                        throw new ArgumentException("SystemView project name error!");
                    }
                    else
                    {
                        isFlag[0] = true;
                        jumpOverN = true;
                    }

                }

                if (args[i] == "-RPN")
                {


                    if (isFlag[6] == true)
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!", i.ToString()));
                    }

                    if (args.Length > i + 1)
                    {
                        // The recipe name is taken as given. Whether a matching -RP was also
                        // supplied is only checked after the loop.
                        recipeProjectName = args[i + 1];
                    }
                    else
                    {
                        throw new ArgumentException("RecipeView project name error!");
                    }

                    if (string.IsNullOrEmpty(recipeProjectName) || recipeProjectName.Length > 8)
                    {
                        throw new ArgumentException("RecipeView project name error!");
                    }
                    else
                    {
                        isFlag[6] = true;
                        jumpOverN = true;
                    }

                }

                if (args[i] == "-SP")
                {
                    if (isFlag[1])
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!", i.ToString()));
                    }

                    if (args.Length > i + 1)
                    {
                        engProjectDirectory = args[i + 1];
                    }
                    else
                    {
                        throw new ArgumentException("SystemView data folder error!");
                    }

                    // Existence is tested on the file system at parse time. Directory.Exists
                    // resolves a relative path against the current directory.
                    if (!Directory.Exists(engProjectDirectory))
                    {
                        //Directory doesn't exist!
                        throw new ArgumentException("SystemView data folder error!");
                    }
                    else
                    {
                        isFlag[1] = true;
                        jumpOverN = true;
                    }
                }

                if (args[i] == "-RP")
                {
                    if (isFlag[2])
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!", i.ToString()));
                    }

                    if (args.Length > i + 1)
                    {
                        // Path.Combine appends the "Recipe" subfolder, so "D:\Data" becomes
                        // "D:\Data\Recipe". The existence check below tests that combined path,
                        // not the folder given on the command line.
                        recipeDirectory = Path.Combine(args[i + 1], "Recipe");
                    }
                    else
                    {
                        throw new ArgumentException("RecipeView data folder error!");
                    }

                    if (!Directory.Exists(recipeDirectory))
                    {
                        //Directory doesn't exist!
                        throw new ArgumentException("RecipeView data folder error!");
                    }
                    else
                    {
                        isFlag[2] = true;
                        jumpOverN = true;
                    }

                }

                // -S and -C share flag 3, so giving both throws as a duplicate. Neither takes a
                // value, so jumpOverN stays false.
                if (args[i] == "-S" || args[i] == "-C")
                {
                    if (isFlag[3])
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is  reduplicate!", i.ToString()));
                    }

                    isFlag[3] = true;

                    if (args[i] == "-S")
                    {
                        keyLoadMode = ActionMode.Searcher;
                    }

                    if (args[i] == "-C")
                    {
                        keyLoadMode = ActionMode.Checker;
                    }
                }


                if (args[i] == "-E")
                {
                    if(isFlag[4])
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!", i.ToString()));
                    }
                    // Unlike the other value switches, this one rejects a following argument that
                    // starts with "-". For example, "-E -T" throws instead of treating "-T" as the
                    // folder.
                    if (args.Length > i + 1 && !args[i+1].StartsWith("-"))
                    {
                        exportDirectory = args[i + 1];
                    }
                    else
                    {                        
                        throw new ArgumentException("Export folder error!");
                    }

                    isExport = true;
                    isFlag[4] = true;
                    jumpOverN = true;
                }

                // -T takes no value, so the next argument is still parsed as a switch.
                if (args[i] == "-T")
                {
                    if (isFlag[5])
                    {
                        throw new ArgumentException(string.Format("Field of args[{0}] in start args is reduplicate!", i.ToString()));
                    }
                    isFlag[5] = true;
                    isDateFolder = true; 
                }
            }

            // The completeness checks run after the loop, so switches may come in any order.
            if(!isFlag[0])
            {
                throw new ArgumentException("No project name in start args !");
            }

            if (!isFlag[1])
            {
                throw new ArgumentException("No SystemView data folder in start args !");
            }

            // The recipe name and the recipe folder must be both present or both absent. When
            // exactly one is missing, the message names the missing one.
            if (isFlag[2] != isFlag[6])
            {
                if (!isFlag[6])
                {
                    throw new ArgumentException("No recipe project name in start args !");
                }

                if (!isFlag[2])
                {
                    throw new ArgumentException("No recipe data folder in start args !");
                }
            }

            if (!isFlag[3])
            {
                throw new ArgumentException("No start mode in start args !");
            }

            // A date subfolder only makes sense under an export folder, so -T without -E is
            // rejected.
            if (isFlag[5] && (!isFlag[4]))
            {                
                throw new ArgumentException("No csv file export folder in start args !");
            }
            
            return;
        }
    }
}
