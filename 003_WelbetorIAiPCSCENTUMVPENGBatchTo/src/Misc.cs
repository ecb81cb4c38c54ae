/*
 * Shared constants and small helpers for the cross-reference library. They cover name regexes,
 * localized table column lists with English export column lists of the same lengths, lookup tables
 * keyed by KeyCategory or by searcher and result type, tree node names, SEBOL tokens and HISR line
 * markers. Static fields are initialized in textual order, so a field built from another field,
 * such as NODE_NAME_OF_FCS or OUTPUT_FILE_COLUMNS, has to stay below the field it reads. The path
 * helpers form a chain: MakeTagFullPathByTagName looks up the tag's station and drawing,
 * MakeTagFullPathByFCSName asks the file path wrapper for a path inside that station, and
 * MakeTagFullPathByPath cuts that path back to the station folder and appends FUNCTION_BLOCK, the
 * drawing and the tag file. The remaining helpers parse numbers out of recipe and unit recipe
 * names and join two string arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.Cryptography;
using Welbetor.IA.iPCS.Platform.Infra.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary.Wrapper;
using System.Collections;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    /// <summary>
    /// This class is a miscellaneous class including constants.
    /// </summary>
    internal class Misc
    {
        #region Pattern Definitions

        /// <summary>
        /// The format of FCS name.
        /// E.g. format: "FCSmmnn"
        ///               mm: 01 to 64, nn: 01 to 64.
        /// </summary>
        public static readonly string PATTERN_OF_FCS_NAME = @"^FCS((0?[1-9])|((1|2|3|4|5)[0-9])|(6[0-4]))((0?[1-9])|((1|2|3|4|5)[0-9])|(6[0-4]))$";

        /// <summary>
        /// The format of recipe group name.
        /// E.g. format: "RGnn"
        ///              nn: 01 to 16.
        /// </summary>
        public static readonly string PATTERN_OF_RECIPE_GROUP = @"^RG((0?[1-9])|(1)[0-6])$";

        /// <summary>
        /// The format of recipe name.
        /// E.g. format: "RCPnnnn"
        ///              nnnn: 0 to 1000.
        /// </summary>
        public static readonly string PATTERN_OF_RECIPE = @"^RCP(1?000|(0)[0-9][0-9][0-9])$";

        /// <summary>
        /// The format of recipe unit procedure name.
        /// E.g. format: "RcpPTnn"
        ///              nn: 01 to 32.        
        /// </summary>
        public static readonly string PATTERN_OF_RECIPE_UNIT_PROCEDURE = @"^RcpPT((0?[1-9])|((1|2)[0-9])|(3[0-2]))$";

        /// <summary>
        /// The format of a signed or unsigned decimal number.
        /// E.g. format: "-12.5"
        /// </summary>
        public static readonly string PATTERN_OF_DOUBLE_NUMBER = @"^((-?|\+?)\d+)(\.\d+)?$";
        
        /// <summary>
        /// The pattern of function.
        /// Expression: words and only blanks in parenthesises.
        /// E.g. abcde()
        /// </summary>
        public static readonly string PATTERN_OF_FUNCTION = @"^\w+\(\s*\)$";
        
        /// <summary>
        /// The pattern of word in double quotes.
        /// Expression: words or blank in double quotes.
        /// E.g. "abcde"
        /// </summary>
        public static readonly string PATTERN_OF_STRING_IN_DOUBLE_QUTOES = @"^"".+""$";

        /// <summary>
        /// The pattern of array generic name.
        /// Expression: array generic name.
        /// E.g. TestPAUA[100]
        /// </summary>
        public static readonly string PATTERN_OF_GENNAME_DIMENSIONAL_ARRAY = @"^[^\[\]\s]+\[\d+\]$";

        /// <summary>
        /// The pattern of header file.
        /// Expression: declare header
        /// E.g. "TestPAUA.h"
        /// </summary>
        public static readonly string PATTERN_OF_HEADER_FILE = @"^"".+\.h""$";

        /// <summary>
        /// The pattern of drawing name.
        /// Expression: four digit numbers.
        /// E.g. DR1234
        /// </summary>
        public static readonly string PATTERN_OF_DRAWING_NAME = @"^DR\d{4}$";

        /// <summary>
        /// The pattern of include file name
        /// Expression: <name.hxx> or "name.hxx"
        /// </summary>
        public static readonly string PATTERN_OF_INCLUDE_FILE_NAME = @"(^<\w+\.\w+>$)|(^""\w+\.\w+""$)";

        /// <summary>
        /// The pattern of name[10].
        /// </summary>
        public static readonly string PATTERN_OF_NAME_ONEARRAY = @"\w+\[\d+\]";

        /// <summary>
        /// The pattern of name[10,1].
        /// </summary>
        public static readonly string PATTERN_OF_NAME_TWOARRAY = @"\w+\[\d+\,\d+\]";

        /// <summary>
        /// The pattern of integer.
        /// </summary>
        public static readonly string PATTERN_OF_INTEGER = @"^\d+$";

        /// <summary>
        /// The pattern of generic name declaration.
        /// Example: abcdedfdfdfdf[CM_A]
        /// </summary>
        public static readonly string PATTERN_OF_GENNAME_DECLARATION = @"^[^\[\]\s]+\[\w+\]$";

        /// <summary>
        /// The pattern of two dimensional formula.
        /// Expression: "Name.DataItemName[n,m]".
        /// E.g.: "Name.BETA[1,2]"
        /// </summary>
        public static readonly string PATTERN_OF_FORMULA_TWO_DIMENSIONAL = @"^\w+\.\w+\[\d+,\d+]$";

        /// <summary>
        /// The pattern of one dimensional formula.
        /// Expression: "Name.DataItemName[m]".
        /// E.g.: "Name.BETA[2]"
        /// </summary>
        public static readonly string PATTERN_OF_FORMULA_ONE_DIMENSIONAL = @"^\w+\.\w+\[\d+\]$";

        /// <summary>
        /// The pattern of no dimensional formula.
        /// Expression: "Name.DataItemName".
        /// E.g.: "Name.BETA"
        /// </summary>
        public static readonly string PATTERB_OF_FORMUAL_NO_DEIMENSIONAL = @"^\w+\.\w+$";

        #endregion

        #region Column Names List
        /// <summary>
        /// Header text for result tables. As const values, the text is compiled into each place
        /// that uses them. Several of these strings also appear written out as literals in
        /// KEY_LIST_COLUMNS and OUTPUT_FILE_ADDITIONAL_COLUMNS, for example "Recipe Group Name of
        /// Key", so editing a constant here leaves those lists unchanged.
        /// </summary>
        public const string COLUMN_COMMENT                         = "Comment";
        public const string COLUMN_DRAWING_NAME                    = "Drawing Name";
        /// <summary>
        /// Same text as the first additional column registered for MatrixSearchResult in
        /// OUTPUT_FILE_ADDITIONAL_COLUMNS; COLUMN_MATRIX_UPDATE_DATE_OF_KEY matches the second.
        /// </summary>
        public const string COLUMN_MATRIX_NAME_OF_KEY              = "Matrix Name";
        public const string COLUMN_MATRIX_UPDATE_DATE_OF_KEY       = "Matrix Updated Date";
        public const string COLUMN_NAME                            = "Name";
        public const string COLUMN_RECIPE_GROUP_COMMENT            = "Recipe Group Comment";
        public const string COLUMN_RECIPE_GROUP_NAME               = "Recipe Group Name";
        public const string COLUMN_RECIPE_GROUP_NAME_OF_KEY        = "Recipe Group Name of Key";
        public const string COLUMN_RECIPE_COMMENT                  = "Recipe Comment";
        /// <summary>
        /// Same text as the two additional columns registered for RecipeOperationSearchResult,
        /// together with the update date constant below.
        /// </summary>
        public const string COLUMN_RECIPE_OPERATION_NAME_OF_KEY    = "Recipe Operation Name";
        public const string COLUMN_RECIPE_OPERATION_UPDATE_DATE_OF_KEY = "Recipe Operation Updated Date";
        public const string COLUMN_RECIPE_NAME                     = "Recipe Name";
        public const string COLUMN_RECIPE_NAME_OF_KEY              = "Recipe Name of Key";
        /// <summary>
        /// "Recipe No." and "Recipe No. of Key" differ only in the suffix, so a lookup by header
        /// text must use the exact constant.
        /// </summary>
        public const string COLUMN_RECIPE_NUMBER                   = "Recipe No.";
        public const string COLUMN_RECIPE_NUMBER_OF_KEY             = "Recipe No. of Key";
        public const string COLUMN_SEBOL_INCLUDE_FILE_NAME_OF_KEY  = "SEBOL Include File Name";
        public const string COLUMN_SEBOL_INCLUDE_FILE_UPDATE_DATE_OF_KEY = "SEBOL Include File Updated Date";
        public const string COLUMN_SEBOL_USER_FUNCTION_NAME_OF_KEY = "SEBOL User Function Name";
        public const string COLUMN_SEBOL_USER_FUNCTION_UPDATE_DATE_OF_KEY = "SEBOL User Function Updated Date";
        /// <summary>
        /// Matches the second additional column for SFCSequenceSearchRsult; the update date
        /// constant below matches the third.
        /// </summary>
        public const string COLUMN_SFC_SEQUENCE_NAME_OF_KEY        = "SFC Sequence Name of Key";
        public const string COLUMN_SFC_SEQUENCE_UPDATE_DATE_OF_KEY = "SFC Sequence Updated Date";
        public const string COLUMN_STATION_NAME                    = "Station Name";
        /// <summary>
        /// "Station Name of Key" is the first additional column for the unit procedure, SEBOL user
        /// function and SFC sequence results.
        /// </summary>
        public const string COLUMN_STATION_NAME_OF_KEY             = "Station Name of Key";
        public const string COLUMN_STATION_NUMBER                  = "Station No.";
        public const string COLUMN_TAG_COMMENT                       = "Tag Comment";
        public const string COLUMN_TAG_NAME                        = "Tag Name";
        public const string COLUMN_TAG_NAME_OF_KEY                 = "Tag Name of Key";
        public const string COLUMN_TYPE                            = "Type";
        public const string COLUMN_TYPE_OF_KEY                     = "Type of Key";
        public const string COLUMN_UNIT_PROCEDURE_NAME_OF_KEY      = "Unit Procedure Name of Key";
        public const string COLUMN_UNIT_PROCEDURE_UPDATE_DATE_OF_KEY = "Unit Procedure Updated Date";
        public const string COLUMN_UNIT_RECIPE_NUMBER              = "Unit Recipe No.";
        public const string COLUMN_UNIT_RECIPE_NUMBER_OF_KEY       = "Unit Recipe No. of Key";
        public const string COLUMN_UNIT_RECIPE_COMMENT             = "Unit Recipe Comment";
        /// <summary>
        /// "Updated Date" is also the last entry of both KEY_LIST_COLUMNS lists.
        /// </summary>
        public const string COLUMN_UPDATE_DATE                     = "Updated Date";

        #endregion

        #region Columns List

        /// <summary>
        /// An empty array rather than null, so a caller can loop over it or read Length (0) without
        /// a null check.
        /// </summary>
        public static readonly string[] NONE_COLUMN_NAMES = { };
        /// <summary>
        /// Key column headers per key type, read from LocalizableResource once when Misc is first
        /// initialized; the arrays keep the values read then. Lengths: include file 2; matrix,
        /// SEBOL function, SFC sequence, unit procedure and recipe operation 3 each.
        /// </summary>
        public static readonly string[] INCLUDE_FILE_COLUMN_NAMES = { LocalizableResource.KeyColumnsInclude1, LocalizableResource.KeyColumnsInclude2 };
        public static readonly string[] MATRIX_COLUMN_NAMES = { LocalizableResource.KeyColumnsMatrix1, LocalizableResource.KeyColumnsMatrix2, LocalizableResource.KeyColumnsMatrix3 };
        public static readonly string[] SEBOL_FUNCTION_COLUMN_NAMES = { LocalizableResource.KeyColumnsSebolFunction1, LocalizableResource.KeyColumnsSebolFunction2, LocalizableResource.KeyColumnsSebolFunction3 };
        public static readonly string[] SFC_SEQUENCE_COLUMN_NAMES = { LocalizableResource.KeyColumnsSfcSequence1, LocalizableResource.KeyColumnsSfcSequence2, LocalizableResource.KeyColumnsSfcSequence3 };
        public static readonly string[] UNIT_PROCEDURE_COLUMN_NAMES = { LocalizableResource.KeyColumnsUnitProcedure1, LocalizableResource.KeyColumnsUnitProcedure2, LocalizableResource.KeyColumnsUnitProcedure3 };
        public static readonly string[] RECIPE_OPERATION_COLUMN_NAMES = { LocalizableResource.KeyColumnsRecipeOperation1, LocalizableResource.KeyColumnsRecipeOperation2, LocalizableResource.KeyColumnsRecipeOperation3 };
        /// <summary>
        /// Nine key columns for resident unit instruments, the longest key list here.
        /// </summary>
        public static readonly string[] RESIDENT_UNIT_INSTRUMENT_COLUMN_NAMES = {		LocalizableResource.KeyColumnsResidentInstrument1,
																						LocalizableResource.KeyColumnsResidentInstrument2,
																						LocalizableResource.KeyColumnsResidentInstrument3,
																						LocalizableResource.KeyColumnsResidentInstrument4,
																						LocalizableResource.KeyColumnsResidentInstrument5,
																						LocalizableResource.KeyColumnsResidentInstrument6,
																						LocalizableResource.KeyColumnsResidentInstrument7,
																						LocalizableResource.KeyColumnsResidentInstrument8,
																						LocalizableResource.KeyColumnsResidentInstrument9};
        /// <summary>
        /// Five key columns for SFC blocks.
        /// </summary>
        public static readonly string[] SFC_BLOCK_COLUMN_NAMES = {		LocalizableResource.KeyColumnsSfcBlock1,
																		LocalizableResource.KeyColumnsSfcBlock2,
																		LocalizableResource.KeyColumnsSfcBlock3,
																		LocalizableResource.KeyColumnsSfcBlock4,
																		LocalizableResource.KeyColumnsSfcBlock5};
        /// <summary>
        /// Four key columns for recipes.
        /// </summary>
        public static readonly string[] RECIPE_COLUMN_NAMES = { LocalizableResource.KeyColumnsRecipe1, LocalizableResource.KeyColumnsRecipe2, LocalizableResource.KeyColumnsRecipe3, LocalizableResource.KeyColumnsRecipe4 };

        /// <summary>
        /// Fifteen localized table headers; EXPORT_COLUMNS_OF_RECIPE_OPERATION_SEARCH has the same
        /// count, so a column added to one list and not the other makes the two lists differ in
        /// length.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_RECIPE_OPERATION_SEARCH = {	LocalizableResource.RecipeOperationSearchTableColumn01,
																						LocalizableResource.RecipeOperationSearchTableColumn02,
																						LocalizableResource.RecipeOperationSearchTableColumn03,
																						LocalizableResource.RecipeOperationSearchTableColumn04,
																						LocalizableResource.RecipeOperationSearchTableColumn05,
																						LocalizableResource.RecipeOperationSearchTableColumn06,
																						LocalizableResource.RecipeOperationSearchTableColumn07,
																						LocalizableResource.RecipeOperationSearchTableColumn08,
																						LocalizableResource.RecipeOperationSearchTableColumn09,
																						LocalizableResource.RecipeOperationSearchTableColumn10,
																						LocalizableResource.RecipeOperationSearchTableColumn11,
																						LocalizableResource.RecipeOperationSearchTableColumn12,
																						LocalizableResource.RecipeOperationSearchTableColumn13,
																						LocalizableResource.RecipeOperationSearchTableColumn14,
																						LocalizableResource.RecipeOperationSearchTableColumn15 };
        /// <summary>
        /// Nine headers, the same count as EXPORT_COLUMNS_OF_MATRIX_SEARCH.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_MATRIX_SEARCH = {	LocalizableResource.MatrixSearchTableColumn01,
																			LocalizableResource.MatrixSearchTableColumn02,
																			LocalizableResource.MatrixSearchTableColumn03,
																			LocalizableResource.MatrixSearchTableColumn04,
																			LocalizableResource.MatrixSearchTableColumn05,
																			LocalizableResource.MatrixSearchTableColumn06,
																			LocalizableResource.MatrixSearchTableColumn07,
																			LocalizableResource.MatrixSearchTableColumn08,
																			LocalizableResource.MatrixSearchTableColumn09 };
        /// <summary>
        /// Seven headers, the same count as EXPORT_COLUMNS_OF_SEBOL_INCLUDE_FILE_SEARCH.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_SEBOL_INCLUDE_FILE_SEARCH = {	LocalizableResource.SebolIncludeFileSearchTableColumn01,
																						LocalizableResource.SebolIncludeFileSearchTableColumn02,
																						LocalizableResource.SebolIncludeFileSearchTableColumn03,
																						LocalizableResource.SebolIncludeFileSearchTableColumn04,
																						LocalizableResource.SebolIncludeFileSearchTableColumn05,
																						LocalizableResource.SebolIncludeFileSearchTableColumn06,
																						LocalizableResource.SebolIncludeFileSearchTableColumn07 };
        /// <summary>
        /// Ten headers, the same count as EXPORT_COLUMNS_OF_UNIT_PROCEDURE_SEARCH.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_UNIT_PROCEDURE_SEARCH = {	LocalizableResource.UnitProcedureSearchTableColumn01,
																					LocalizableResource.UnitProcedureSearchTableColumn02,
																					LocalizableResource.UnitProcedureSearchTableColumn03,
																					LocalizableResource.UnitProcedureSearchTableColumn04,
																					LocalizableResource.UnitProcedureSearchTableColumn05,
																					LocalizableResource.UnitProcedureSearchTableColumn06,
																					LocalizableResource.UnitProcedureSearchTableColumn07,
																					LocalizableResource.UnitProcedureSearchTableColumn08,
																					LocalizableResource.UnitProcedureSearchTableColumn09,
																					LocalizableResource.UnitProcedureSearchTableColumn10 };
        /// <summary>
        /// 24 headers, the same count as EXPORT_COLUMNS_OF_SEBOL_USER_FUNCTION_SEARCH, where eight
        /// descriptive columns are followed by a type and a value column for each of eight numbered
        /// entries.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_SEBOL_USER_FUNCTION_SEARCH = {	LocalizableResource.SebolUserFunctionSearchTableColumn01,
																						LocalizableResource.SebolUserFunctionSearchTableColumn02,
																						LocalizableResource.SebolUserFunctionSearchTableColumn03,
																						LocalizableResource.SebolUserFunctionSearchTableColumn04,
																						LocalizableResource.SebolUserFunctionSearchTableColumn05,
																						LocalizableResource.SebolUserFunctionSearchTableColumn06,
																						LocalizableResource.SebolUserFunctionSearchTableColumn07,
																						LocalizableResource.SebolUserFunctionSearchTableColumn08,
																						LocalizableResource.SebolUserFunctionSearchTableColumn09,
																						LocalizableResource.SebolUserFunctionSearchTableColumn10,
																						LocalizableResource.SebolUserFunctionSearchTableColumn11,
																						LocalizableResource.SebolUserFunctionSearchTableColumn12,
																						LocalizableResource.SebolUserFunctionSearchTableColumn13,
																						LocalizableResource.SebolUserFunctionSearchTableColumn14,
																						LocalizableResource.SebolUserFunctionSearchTableColumn15,
																						LocalizableResource.SebolUserFunctionSearchTableColumn16,
																						LocalizableResource.SebolUserFunctionSearchTableColumn17,
																						LocalizableResource.SebolUserFunctionSearchTableColumn18,
																						LocalizableResource.SebolUserFunctionSearchTableColumn19,
																						LocalizableResource.SebolUserFunctionSearchTableColumn20,
																						LocalizableResource.SebolUserFunctionSearchTableColumn21,
																						LocalizableResource.SebolUserFunctionSearchTableColumn22,
																						LocalizableResource.SebolUserFunctionSearchTableColumn23,
																						LocalizableResource.SebolUserFunctionSearchTableColumn24 };
        /// <summary>
        /// Seven headers, the same count as EXPORT_COLUMNS_OF_SFC_SEQUENCE_SEARCH.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_SFC_SEQUENCE_SEARCH = {	LocalizableResource.SfcSequenceSearchTableColumn01,
																				LocalizableResource.SfcSequenceSearchTableColumn02,
																				LocalizableResource.SfcSequenceSearchTableColumn03,
																				LocalizableResource.SfcSequenceSearchTableColumn04,
																				LocalizableResource.SfcSequenceSearchTableColumn05,
																				LocalizableResource.SfcSequenceSearchTableColumn06,
																				LocalizableResource.SfcSequenceSearchTableColumn07 };
        /// <summary>
        /// 22 headers, the same count as EXPORT_COLUMNS_OF_CHECK, whose last three entries are
        /// error type, error code and message.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_CHECK = {	LocalizableResource.CheckTableColumn01,
																	LocalizableResource.CheckTableColumn02,
																	LocalizableResource.CheckTableColumn03,
																	LocalizableResource.CheckTableColumn04,
																	LocalizableResource.CheckTableColumn05,
																	LocalizableResource.CheckTableColumn06,
																	LocalizableResource.CheckTableColumn07,
																	LocalizableResource.CheckTableColumn08,
																	LocalizableResource.CheckTableColumn09,
																	LocalizableResource.CheckTableColumn10,
																	LocalizableResource.CheckTableColumn11,
																	LocalizableResource.CheckTableColumn12,
																	LocalizableResource.CheckTableColumn13,
																	LocalizableResource.CheckTableColumn14,
																	LocalizableResource.CheckTableColumn15,
																	LocalizableResource.CheckTableColumn16,
																	LocalizableResource.CheckTableColumn17,
																	LocalizableResource.CheckTableColumn18,
																	LocalizableResource.CheckTableColumn19,
																	LocalizableResource.CheckTableColumn20,
																	LocalizableResource.CheckTableColumn21,
																	LocalizableResource.CheckTableColumn22};
        /// <summary>
        /// Fifteen headers, the same count as EXPORT_COLUMNS_OF_FORMULA_COMMON_BLOCK_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_FORMULA_COMMON_BLOCK_CHECK = {	LocalizableResource.FormulaCommonBlockCheckTableColumn01,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn02,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn03,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn04,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn05,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn06,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn07,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn08,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn09,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn10,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn11,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn12,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn13,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn14,
																						LocalizableResource.FormulaCommonBlockCheckTableColumn15};
        /// <summary>
        /// Ten headers, the same count as EXPORT_COLUMNS_OF_EQUIPMENT_REQUIREMENT_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_EQUIPMENT_REQUIREMENT_CHECK = {	LocalizableResource.EquipmentRequirementCheckTableColumn01,
																						LocalizableResource.EquipmentRequirementCheckTableColumn02,
																						LocalizableResource.EquipmentRequirementCheckTableColumn03,
																						LocalizableResource.EquipmentRequirementCheckTableColumn04,
																						LocalizableResource.EquipmentRequirementCheckTableColumn05,
																						LocalizableResource.EquipmentRequirementCheckTableColumn06,
																						LocalizableResource.EquipmentRequirementCheckTableColumn07,
																						LocalizableResource.EquipmentRequirementCheckTableColumn08,
																						LocalizableResource.EquipmentRequirementCheckTableColumn09,
																						LocalizableResource.EquipmentRequirementCheckTableColumn10};
        /// <summary>
        /// Fifteen headers, the same count as EXPORT_COLUMNS_OF_OPERATION_GENERIC_NAME_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_OPERATION_GENERIC_NAME_CHECK = {	LocalizableResource.OperationGenericNameCheckTableColumn01,
																						LocalizableResource.OperationGenericNameCheckTableColumn02,
																						LocalizableResource.OperationGenericNameCheckTableColumn03,
																						LocalizableResource.OperationGenericNameCheckTableColumn04,
																						LocalizableResource.OperationGenericNameCheckTableColumn05,
																						LocalizableResource.OperationGenericNameCheckTableColumn06,
																						LocalizableResource.OperationGenericNameCheckTableColumn07,
																						LocalizableResource.OperationGenericNameCheckTableColumn08,
																						LocalizableResource.OperationGenericNameCheckTableColumn09,
																						LocalizableResource.OperationGenericNameCheckTableColumn10,
																						LocalizableResource.OperationGenericNameCheckTableColumn11,
																						LocalizableResource.OperationGenericNameCheckTableColumn12,
																						LocalizableResource.OperationGenericNameCheckTableColumn13,
																						LocalizableResource.OperationGenericNameCheckTableColumn14,
																						LocalizableResource.OperationGenericNameCheckTableColumn15};
        /// <summary>
        /// Thirteen headers, the same count as
        /// EXPORT_COLUMNS_OF_UNIT_PROCEDURE_TRANSITION_CONDITION_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_UNIT_PROCEDURE_TRANSITION_CONDITION_CHECK = {	LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn01,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn02,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn03,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn04,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn05,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn06,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn07,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn08,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn09,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn10,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn11,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn12,
																										LocalizableResource.UnitProcedureTransitionConditionCheckTableColumn13};
        /// <summary>
        /// Eleven headers, the same count as EXPORT_COLUMNS_OF_TAG_GENERIC_NAME_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_TAG_GENERIC_NAME_CHECK = {	LocalizableResource.TagGenericNameCheckTableColumn01,
																					LocalizableResource.TagGenericNameCheckTableColumn02,
																					LocalizableResource.TagGenericNameCheckTableColumn03,
																					LocalizableResource.TagGenericNameCheckTableColumn04,
																					LocalizableResource.TagGenericNameCheckTableColumn05,
																					LocalizableResource.TagGenericNameCheckTableColumn06,
																					LocalizableResource.TagGenericNameCheckTableColumn07,
																					LocalizableResource.TagGenericNameCheckTableColumn08,
																					LocalizableResource.TagGenericNameCheckTableColumn09,
																					LocalizableResource.TagGenericNameCheckTableColumn10,
																					LocalizableResource.TagGenericNameCheckTableColumn11 };
        /// <summary>
        /// Nineteen headers, the same count as
        /// EXPORT_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK.
        /// </summary>
        public static readonly string[] TABLE_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK = {	LocalizableResource.GenericNameInstrumentTypeCheckTableColumn01,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn02,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn03,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn04,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn05,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn06,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn07,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn08,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn09,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn10,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn11,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn12,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn13,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn14,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn15,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn16,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn17,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn18,
																								LocalizableResource.GenericNameInstrumentTypeCheckTableColumn19 };

        #endregion

        #region Output Columns List

        public static readonly string MARK_TO_REPLACE = @"UsedCell";
        /// <summary>
        /// Fixed English headers for exported recipe operation search results, registered for
        /// RecipeOperationSearchResult in OUTPUT_FILE_COLUMNS. Unlike the TABLE_COLUMNS lists these
        /// are literals, not LocalizableResource values, so exported headers read the same whatever
        /// the display language.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_RECIPE_OPERATION_SEARCH = {   "Recipe Group",
                                                                                        "Recipe No.",
                                                                                        "Recipe Name",
                                                                                        "Recipe Comment",
                                                                                        "Unit Recipe No.",
                                                                                        "Unit Recipe Comment",
                                                                                        "Non Resident Unit Instrument Tag Name",
                                                                                        "Non Resident Unit Instrument Tag Station No.",
                                                                                        "Non Resident Unit Instrument Tag Drawing Name",
                                                                                        "Unit Operation Tag Name",
                                                                                        "Unit Operation Tag Station No.",
                                                                                        "Unit Operation Tag Drawing Name",
                                                                                        "Unit Operation Generic Name",
                                                                                        "EDF File Updated Date",
                                                                                        "Object File Updated Date" };
        /// <summary>
        /// Nine entries, registered for MatrixSearchResult in OUTPUT_FILE_COLUMNS.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_MATRIX_SEARCH = { "Tag Name", "Tag Comment", "Instrument Type", "Initialize Operation", "Monitoring Operation 1", "Monitoring Operation 2", "Station Name", "Drawing Name", "EDF File Updated Date" };
        /// <summary>
        /// Seven entries, registered for SebolIncludeFileSearchResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_SEBOL_INCLUDE_FILE_SEARCH = { "Type", "Name", "Comment", "Instrument Type", "Station Name", "Drawing Name", "EDF File Updated Date" };
        /// <summary>
        /// Ten entries, registered for UnitProcedureSearchResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_UNIT_PROCEDURE_SEARCH = { "Tag Name", "Tag Comment", "Instrument Type", "Unit Procedure Name", "Initialize Operation", "Monitoring Operation1", "Monitoring Operation2", "Station Name", "Drawing Name", "EDF File Updated Date" }; 
        /// <summary>
        /// Eight descriptive columns, then "No. n Type" and "No. n" for n from 0 to 7, giving 8 + 8
        /// × 2 = 24 entries; registered for SebolUserFunctionSearchResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_SEBOL_USER_FUNCTION_SEARCH = { "Type", "Name", "Comment", "Instrument Type", "SFC Sequence Name", "Station Name", "Drawing Name", "EDF File Updated Date", "No. 0 Type", "No. 0", "No. 1 Type", "No. 1", "No. 2 Type", "No. 2", "No. 3 Type", "No. 3", "No. 4 Type", "No. 4", "No. 5 Type", "No. 5", "No. 6 Type", "No. 6", "No. 7 Type", "No. 7" }; 
        /// <summary>
        /// Seven entries, registered for SFCSequenceSearchRsult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_SFC_SEQUENCE_SEARCH = { "Tag Name", "Tag Comment", "Instrument Type", "SFC Sequence Name", "Station Name", "Drawing Name", "EDF File Updated Date" }; 
        /// <summary>
        /// 22 entries, registered for CheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_CHECK = { "Recipe Group", "Recipe No.", "Recipe Name", "Unit Recipe No.", "Unit Instrument Tag Name", "Unit Procedure Name", "Station Name", "Drawing Name", "Unit Step No.", "Recipe Operation Name", "Operation Step No.", "Transition Condition X Coordinate", "Transition Condition Y Coordinate", "Operation Tag Name", "Operation Generic Name", "SFC Block Tag Name", "SFC Sequence Name", "SFC Step No.", "SEBOL User Function Name", "Error Type", "Error Code", "Message" }; 
        /// <summary>
        /// Fifteen entries, registered for FormulaCommonBlockCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_FORMULA_COMMON_BLOCK_CHECK = { "Common Block Name", "Data Item Name", "Array1", "Array2", "Value", "Formula Comment", "Definition", "Data Type", "Array1 Size", "Array2 Size", "Comment", "Security Level", "Initial Value", "High Limit Value", "Low Limit Value" }; 
        /// <summary>
        /// Ten entries, registered for EquipmentRequirementCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_EQUIPMENT_REQUIREMENT_CHECK = { "Unit Recipe No.", "Unit Recipe Comment", "Recipe Operation Definition", "Train", "Path", "Unit Name", "Instrument Type", "Tag Comment", "Station Name", "Drawing Name" }; 
        /// <summary>
        /// Fifteen entries, the first three being check keys; registered for
        /// OperationGenericNameCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_OPERATION_GENERIC_NAME_CHECK = { "Check Key (Unit Recipe No.)", "Check Key (Unit Recipe Comment)", "Check Key (Unit Instrument Tag Name)", "Operation Generic Name", "Tag Name", "Instrument Type", "Tag Comment", "SFC Sequence Name", "Recipe Group", "Recipe No.", "Recipe Name", "Unit Recipe No.", "Unit Recipe Comment", "Unit Procedure/Tag Name", "Unit Procedure/Tag Comment" }; 
        /// <summary>
        /// Thirteen entries, starting with the same three check keys; registered for
        /// UnitProcedureTransitionConditionCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_UNIT_PROCEDURE_TRANSITION_CONDITION_CHECK = { "Check Key (Unit Recipe No.)", "Check Key (Unit Recipe Comment)", "Check Key (Unit Instrument Tag Name)", "Unit Procedure Name", "Recipe Operation Name", "X Coordinate", "Y Coordinate", "Transition Condition Comment", "Transition Condition", "Operand Type", "Operand", "Operation Tag Name with Generic Name", "SFC Sequence Name with Generic Name" };
        /// <summary>
        /// Eleven entries, registered for TagGenericNameCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_TAG_GENERIC_NAME_CHECK = { "Check Key (Unit Recipe No.)", "Check Key (Unit Recipe Comment)", "Check Key (Unit Instrument Tag Name)", "Tag Generic Name", "Tag Name", "Instrument Type", "Tag Comment", "Station Name", "Drawing Name", "Operation Tag Name", "SFC Sequence Name" };
        /// <summary>
        /// Nineteen entries, registered for GenericNameInstrumentTypeCheckResult.
        /// </summary>
        public static readonly string[] EXPORT_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK = { "Check Key (Unit Recipe No.)", "Check Key (Unit Recipe Comment)", "Check Key (Unit Instrument Tag Name)", "Operation Tag Name", "SFC Sequence Name", "SEBOL User Function Name", "Instrument Type of SFC Sequence", "Generic Name of  SFC Sequence", "Existence of Tag Generic Name Table", "Instrument Type of Tag Generic Name Table", "Model", "Declaration", "Alias Name", "Tag Name", "Assign Variable", "Instrument Type of Tag", "Tag Comment", "Station Name", "Drawing name" };

        #endregion

        #region Localization Definition

        /// <summary>
        /// Digits only, from year down to seconds, 14 characters in all. A name built with it is
        /// valid as a folder name, and such names sort in time order as plain text.
        /// </summary>
        public static readonly string DATETIME_FOLDER_NAME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// The default export folder.
        /// </summary>
        public static readonly string DEFAULT_EXPORT_FOLDER = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// Title of the key list for each KeyCategory. Only Checker and Searcher have entries, and
        /// the Dictionary indexer throws KeyNotFoundException for any other value.
        /// </summary>
        public static readonly IDictionary<KeyCategory, string> KEY_LIST_NAME = new Dictionary<KeyCategory, string>() {
            { KeyCategory.Checker, "Cross Check Key List" },
            { KeyCategory.Searcher, "Reference Search Key List" }
        };
        /// <summary>
        /// Column headers of the key list per category: 13 for Checker and 5 for Searcher. The
        /// texts repeat COLUMN_* constants such as "Recipe Group Name" and "Station No." as
        /// literals.
        /// </summary>
        public static readonly IDictionary<KeyCategory, string[]> KEY_LIST_COLUMNS = new Dictionary<KeyCategory, string[]>() {
            { KeyCategory.Checker, new string[] { "Type", "Recipe Group Name", "Recipe Group Comment", "Recipe No.", "Recipe Name", "Recipe Comment", "Unit Recipe No.", "Unit Recipe Comment", "Tag Name", "Tag Comment", "Station No.", "Drawing Name", "Updated Date" } },
            { KeyCategory.Searcher, new string[] { "Type", "Name", "Comment", "Station Name", "Updated Date" } }
        };

        #endregion

        #region Key Results Localization

        /// <summary>
        /// Display type name for each searcher or checker class, looked up by Type: six reference
        /// searchers and three cross checkers. A class not listed makes the indexer throw
        /// KeyNotFoundException, and a subclass is a different Type key, so it needs its own entry.
        /// </summary>
        public static readonly IDictionary<Type, string> KEY_TYPE = new Dictionary<Type, string>() {
            { typeof(RcpOpRefSearcher), "Recipe Operation" },
            { typeof(SebolIncludeFileRefSearcher), "SEBOL Include File" },
            { typeof(MatrixRefSearcher), "Matrix" },
            { typeof(UnitProcedureRefSearcher), "Unit Procedure" },
            { typeof(SebolUserFuncRefSearcher), "SEBOL User Function" },
            { typeof(SfcSequenceRefSearcher), "SFC Sequence" },
            { typeof(ResidentUnitInstTagCrossChecker), "Resident Unit Instrument"},
			{ typeof(RecipeCrossChecker), "Recipe" },
			{ typeof(SfcBlockTagCrossChecker), "SFC Block" }
        };
        /// <summary>
        /// Base name of the output file for each result type: six search results and seven check
        /// results. These are the same 13 keys as in OUTPUT_FILE_COLUMNS and
        /// OUTPUT_FILE_ADDITIONAL_COLUMNS.
        /// </summary>
        public static readonly IDictionary<Type, string> OUTPUT_FILE_NAME = new Dictionary<Type, string>() {
            { typeof(RecipeOperationSearchResult), "Reference Search Result - Recipe Operation" },
            { typeof(SebolIncludeFileSearchResult), "Reference Search Result - SEBOL Include" },
            { typeof(MatrixSearchResult), "Reference Search Result - Matrix" },
            { typeof(UnitProcedureSearchResult), "Reference Search Result - Unit Procedure" },
            { typeof(SebolUserFunctionSearchResult), "Reference Search Result - SEBOL User Function" },
            { typeof(SFCSequenceSearchRsult), "Reference Search Result - SFC Sequence" },
			{ typeof(CheckResult), "Cross Check Result" },
			{ typeof(FormulaCommonBlockCheckResult), "Formula Common Block List" },
			{ typeof(EquipmentRequirementCheckResult), "Equipment List" },
			{ typeof(OperationGenericNameCheckResult), "Operation Generic Name List" },
			{ typeof(UnitProcedureTransitionConditionCheckResult), "Unit Procedure Transition List" },
			{ typeof(TagGenericNameCheckResult), "Tag Generic Name List" },
			{ typeof(GenericNameInstrumentTypeCheckResult), "Compare Generic Name Instrument Type List" }
        };
        /// <summary>
        /// Maps each result type to its export header array. The arrays are the EXPORT_COLUMNS_OF_*
        /// fields themselves, shared by reference. Because static initializers run top to bottom,
        /// those fields are already set here; moving this dictionary above them would store null
        /// arrays.
        /// </summary>
        public static readonly IDictionary<Type, string[]> OUTPUT_FILE_COLUMNS = new Dictionary<Type, string[]>() {
            { typeof(RecipeOperationSearchResult), EXPORT_COLUMNS_OF_RECIPE_OPERATION_SEARCH },
            { typeof(SebolIncludeFileSearchResult), EXPORT_COLUMNS_OF_SEBOL_INCLUDE_FILE_SEARCH },
            { typeof(MatrixSearchResult), EXPORT_COLUMNS_OF_MATRIX_SEARCH },
            { typeof(UnitProcedureSearchResult), EXPORT_COLUMNS_OF_UNIT_PROCEDURE_SEARCH },
            { typeof(SebolUserFunctionSearchResult), EXPORT_COLUMNS_OF_SEBOL_USER_FUNCTION_SEARCH },
            { typeof(SFCSequenceSearchRsult), EXPORT_COLUMNS_OF_SFC_SEQUENCE_SEARCH },
            { typeof(CheckResult), EXPORT_COLUMNS_OF_CHECK },
			{ typeof(FormulaCommonBlockCheckResult), EXPORT_COLUMNS_OF_FORMULA_COMMON_BLOCK_CHECK },
			{ typeof(EquipmentRequirementCheckResult), EXPORT_COLUMNS_OF_EQUIPMENT_REQUIREMENT_CHECK },
			{ typeof(OperationGenericNameCheckResult), EXPORT_COLUMNS_OF_OPERATION_GENERIC_NAME_CHECK },
			{ typeof(UnitProcedureTransitionConditionCheckResult), EXPORT_COLUMNS_OF_UNIT_PROCEDURE_TRANSITION_CONDITION_CHECK },
			{ typeof(TagGenericNameCheckResult), EXPORT_COLUMNS_OF_TAG_GENERIC_NAME_CHECK },
			{ typeof(GenericNameInstrumentTypeCheckResult), EXPORT_COLUMNS_OF_GENERIC_NAME_INSTRUMENT_TYPE_CHECK }
        };
        /// <summary>
        /// Extra key columns for each result type, two to four per type. The text matches COLUMN_*
        /// constants such as "Recipe Operation Name" and "SEBOL Include File Updated Date".
        /// </summary>
        public static readonly IDictionary<Type, string[]> OUTPUT_FILE_ADDITIONAL_COLUMNS = new Dictionary<Type, string[]>() {
            { typeof(RecipeOperationSearchResult), new string[] { "Recipe Operation Name", "Recipe Operation Updated Date" } },
            { typeof(SebolIncludeFileSearchResult), new string[] { "SEBOL Include File Name", "SEBOL Include File Updated Date" } },
            { typeof(MatrixSearchResult), new string[] { "Matrix Name", "Matrix Updated Date" } },
            { typeof(UnitProcedureSearchResult), new string[] { "Station Name of Key", "Unit Procedure Name of Key", "Unit Procedure Updated Date"} },
            { typeof(SebolUserFunctionSearchResult), new string[] { "Station Name of Key", "SEBOL User Function Name", "SEBOL User Function Updated Date" } },
            { typeof(SFCSequenceSearchRsult), new string[] { "Station Name of Key", "SFC Sequence Name of Key", "SFC Sequence Updated Date" } },
            { typeof(CheckResult), new string[] { "Type of Key", "Recipe Group Name of Key", "Recipe Name of Key", "Tag Name of Key" } },
			{ typeof(FormulaCommonBlockCheckResult), new string[] { "Recipe Group Name of Key", "Recipe No. of Key", "Recipe Name of Key" } },
			{ typeof(EquipmentRequirementCheckResult), new string[] { "Recipe Group Name of Key", "Recipe No. of Key", "Recipe Name of Key" } },
			{ typeof(OperationGenericNameCheckResult), new string[] { "Type of Key", "Recipe Group Name of Key", "Recipe No. of Key", "Recipe Name of Key" } },
			{ typeof(UnitProcedureTransitionConditionCheckResult), new string[] { "Type of Key", "Recipe Group Name", "Recipe No.", "Recipe Name" } },
			{ typeof(TagGenericNameCheckResult), new string[] { "Type of Key", "Recipe Group Name of Key", "Recipe Name of Key" } },
			{ typeof(GenericNameInstrumentTypeCheckResult), new string[] { "Type of Key", "Recipe Group Name of Key", "Recipe Name of Key", "Tag Name of Key" } }
        };

        #endregion

        #region Constants definition

        public static readonly string NODE_NAME_OF_DUMMYROOT = "";
        /// <summary>
        /// NODE_NAME_OF_SYSTEM_SEBOL and NODE_NAME_OF_PROJECT_SEBOL hold the same text, as do the
        /// two INCLUDE names, so a node name alone cannot tell the system folder from the project
        /// folder.
        /// </summary>
        public static readonly string NODE_NAME_OF_SYSTEM_SEBOL = "SEBOL";
        public static readonly string NODE_NAME_OF_SYSTEM_INCLUDE = "INCLUDE";
        public static readonly string NODE_NAME_OF_PROJECT_INCLUDE = "INCLUDE";
        public static readonly string NODE_NAME_OF_PROJECT_SEBOL = "SEBOL";
        public static readonly string NODE_NAME_OF_COMMON = "Common";
        public static readonly string NODE_NAME_OF_MATRIX = "Matrix";
        /// <summary>
        /// Holds the FCS name regex rather than a literal name. Used as a pattern, it matches names
        /// such as FCS0101 or FCS6464, with each two-digit part from 1 to 64, and rejects FCS6501.
        /// </summary>
        public static readonly string NODE_NAME_OF_FCS = PATTERN_OF_FCS_NAME;
        public static readonly string NODE_NAME_OF_SEQ_LIBRARY = "SEQ_LIBRARY";
        public static readonly string NODE_NAME_OF_SEBOL_USER_FUNCTION = "SEBOL_USER_FUNCTION";
        public static readonly string NODE_NAME_OF_SFC_SEQUENCE = "SFC_SEQUENCE";
        public static readonly string NODE_NAME_OF_UNIT_PROCEDURE = "UNIT_PROCEDURE";
        /// <summary>
        /// Same text as RECIPE_PATH_RECIPE, and NODE_NAME_OF_RECIPE_OPERATION below matches
        /// RECIPE_PATH_OPERATIONS. Node names and folder names stay in step only while both pairs
        /// are edited together.
        /// </summary>
        public static readonly string NODE_NAME_OF_RECIPE = "Recipe";
        public static readonly string NODE_NAME_OF_RECIPE_OPERATION = "OPERATIONS";
        /// <summary>
        /// Same text as PATH_FUNCTION_BLOCK.
        /// </summary>
        public static readonly string NODE_NAME_OF_FUNCTION_BLOCK = "FUNCTION_BLOCK";
        public static readonly string NODE_NAME_OF_SFC_BLOCK = "SFC Block";
        public static readonly string NODE_NAME_OF_RESIDENT_UNIT_INSTRUMENT = "Resident Unit Instrument";
        /// <summary>
        /// Holds the recipe group regex: RG1 to RG9 with an optional leading zero, and RG10 to
        /// RG16. RG00 and RG17 fail.
        /// </summary>
        public static readonly string NODE_NAME_OF_RECIPE_GROUP = PATTERN_OF_RECIPE_GROUP;
        /// <summary>
        /// Folder placed directly under the station folder by MakeTagFullPathByPath.
        /// </summary>
        public static readonly string PATH_FUNCTION_BLOCK = "FUNCTION_BLOCK";
        /// <summary>
        /// A relative path written with a backslash, so it follows Windows separators, while
        /// PATH_SEPARATER uses the running platform's separator.
        /// </summary>
        public static readonly string PATH_SEBOL_INCLUDE = @"SEBOL\INCLUDE";
        /// <summary>
        /// Appended to the tag name by MakeTagFullPathByPath: "TIC001" becomes "TIC001.edf".
        /// </summary>
        public static readonly string EDF_SUFFIX = ".edf";
		/// <summary>
		/// In .NET custom formats '/' and ':' are replaced by the current culture's date and time
		/// separators, so output can differ between cultures unless an invariant culture is passed.
		/// </summary>
		public static readonly string MODIFIED_DATE_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// RESULT_TYPE_SEBOL has the same text as NODE_NAME_OF_SYSTEM_SEBOL, and RESULT_TYPE_TAG
        /// the same as OPERAND_TYPE_TAG.
        /// </summary>
        public static readonly string RESULT_TYPE_SFC = "SFC";
        public static readonly string RESULT_TYPE_SEBOL = "SEBOL";
        public static readonly string RESULT_TYPE_TAG = "TAG";

        /// <summary>
        /// Same value as LAYER_7.
        /// </summary>
        public static readonly int SEBOLFUNC_CALLED_LAYER = 7;
        /// <summary>
        /// Named layer values 0 to 7, each equal to its suffix.
        /// </summary>
        public static readonly int LAYER_0 = 0;    
        public static readonly int LAYER_1 = 1;
        public static readonly int LAYER_2 = 2;
        public static readonly int LAYER_3 = 3;
        public static readonly int LAYER_4 = 4;
        public static readonly int LAYER_5 = 5;
        public static readonly int LAYER_6 = 6;
        public static readonly int LAYER_7 = 7; 

        public static readonly string REFID_ITG_NAME = "ITG_NAME";  // Tag Definition Table
        public static readonly string REFID_TGN_NAME = "TGN_NAME";  // Tag Generic Name Table
        public static readonly string REFID_OGN_NAME = "OGN_NAME";  // Operation Generic Name Table
        public static readonly string REFID_MRX_NAME = "MRX_NAME";  // Matrix Definition Table
        public static readonly string REFID_SFN_NAME = "SFN_NAME";  // SEBOL User Function Definition Table
        public static readonly string REFID_SFS_NAME = "SFS_NAME";  // Internal user function
        public static readonly string REFID_PRC_NAME = "PRC_NAME";  // Recipe Procedure name
        public static readonly string REFID_INC_NAME = "INC_NAME";  // Subroutine library
        
        /// <summary>
        /// Status value that wrapper calls are compared with; MakeTagFullPathByFCSName treats any
        /// other uint result from GetFCSSeqLibSfcSeqPath as failure.
        /// </summary>
        public static readonly uint SUCCEED = 0;    // OK
        /// <summary>
        /// Two separate value sets: the init kinds 0 and 1, and the orders 0 to 2. 0 occurs in both
        /// and also equals SUCCEED, so a bare 0 does not tell which set it belongs to.
        /// </summary>
        public static readonly uint BKE_REF_DATA_INIT = 0;
        public static readonly uint BKE_REF_COND_INIT = 1;
        public static readonly uint BKE_REF_ANY_ORDER = 0;
        public static readonly uint BKE_REF_ASCEND_ORDER = 1;
        public static readonly uint BKE_REF_DESCEND_ORDER = 2;

        /// <summary>
        /// INST_UINT (32) is also one of the values in INST_UINT_RANGE.
        /// </summary>
        public static readonly uint INST_UINT = 32;
        public static readonly uint INST_SFC_BLOCK = 7;
        public static readonly uint INST_OPERATION = 9;
        public static readonly uint INST_UNIT_OPERATION = 21;
        /// <summary>
        /// A List, so membership is tested with Contains; it holds 8 and every value from 32 to 39,
        /// nine values in all.
        /// </summary>
        public static readonly List<uint> INST_UINT_RANGE = new List<uint>() { 8, 32, 33, 34, 35, 36, 37, 38, 39};

        // Variables of Expressions from CUI
        public static readonly string FORMAT_RECIPE_GROUP = "RG??";
        /// <summary>
        /// In a file search pattern '?' is a wildcard. GetRcpNoFromRcpName also uses this string's
        /// length, 7, as the only accepted recipe name length, so adding or removing a '?' changes
        /// which names it parses.
        /// </summary>
        public static readonly string FORMAT_RECIPE = "RCP????";
        /// <summary>
        /// As a search pattern, its fixed part is "RcpPT" and ".edf", with wildcards for the
        /// two-digit number between them.
        /// </summary>
        public static readonly string FORMAT_UNIT_RECIPE = "RcpPT??.edf";
        /// <summary>
        /// With string.Format, 3 gives "RG03", 12 gives "RG12" and 123 gives "RG123"; "00" only
        /// pads to at least two digits.
        /// </summary>
        public static readonly string FORMAT_DISPLAY_RECIPE_GROUP = "RG{0:00}";
        /// <summary>
        /// With string.Format, 5 gives "RcpPT05" and 32 gives "RcpPT32".
        /// </summary>
        public static readonly string FORMAT_DISPLAY_UNIT_RECIPE = "RcpPT{0:00}";
        /// <summary>
        /// Its length, 7, is the only unit recipe name length that GetUnitRcpNoFromUnitRcpName
        /// accepts.
        /// </summary>
        public static readonly string FORMAT_UNIT_RECIPE_NAME = "RcpPT??";

        public static readonly string SUFFIX_OBJ_FILE = ".o";
        /// <summary>
        /// Does not fit the FORMAT_UNIT_RECIPE pattern, because its fourth letter is H, not P.
        /// </summary>
        public static readonly string NAME_RECIPE_HEADER = "RcpHead.edf";
        public static readonly string RECIPE_PATH_RECIPE = "Recipe";
        public static readonly string RECIPE_PATH_OPERATIONS = "OPERATIONS";

        public static readonly byte FCDBI16  = 12;    // 16-bit signed integer (word)
        public static readonly byte FCDBU16  = 16;    // 16-bit unsigned integer (unsigned)
        public static readonly byte FCDBI32  = 20;    // 32-bit signed integer (dword)
        public static readonly byte FCDBU32  = 24;    // 32-bit unsigned integer (udword)
        public static readonly byte FCDBF32  = 28;    // 32-bit real number single accuracy (real)
        public static readonly byte FCDBF64  = 32;    // 64-bit real number double accuracy (long)
        public static readonly byte FCDBCHR  = 8;     // Character string 

        /// <summary>
        /// Differs from SEBOLFUNC_CALLED_LAYER, which is 7.
        /// </summary>
        public static readonly int USER_FUNC_MAX_CALLING_LAYERS = 5;
        public static readonly int MAX_LENGTH_TAG_NAME = 16;
        public static readonly int MAX_LENGTH_GENERIC_NAME = 8;
        public static readonly string OPERAND_TYPE_TAG = "TAG";
        public static readonly string OPERAND_TYPE_GEN = "Generic Name";
        public static readonly string OPERAND_TYPE_CMB = "Common Block";
        public static readonly string OPERAND_TYPE_CONS = "Constants";

        /// <summary>
        /// Same range as PATTERN_OF_RECIPE_GROUP accepts, RG1 or RG01 up to RG16.
        /// FORMAT_DISPLAY_RECIPE_GROUP turns each value in this range into a four-character name, 1
        /// into "RG01" and 16 into "RG16".
        /// </summary>
        public static readonly int MAX_NUM_RECIPE_GROUP = 16;
		public static readonly int MIN_NUM_RECIPE_GRUOP = 1;

        public static readonly string ERR_TYPE_ERROR = "ERROR";
        public static readonly string ERR_TYPE_WARNING = "WARNING";

        public static readonly ulong PRINT_SRC_LINE_ID_AND_GET_FUN_NAME = 0;
        /// <summary>
        /// Text of a call with empty parentheses; it matches PATTERN_OF_FUNCTION.
        /// </summary>
        public static readonly string CONSTRUCTOR_OF_BASE_FILE_CONTENTS = "BaseFileContents()";

        /// <summary>
        /// Check item IDs kept as text with the 0x prefix, not as numbers. Comparing one with a
        /// numeric code needs formatting first, e.g. "0x" + code.ToString("X8"), since X8 gives
        /// eight upper-case hex digits.
        /// </summary>
        public static readonly string ID_OF_CHECK_ITEM_800C0001 = "0x800C0001";
        public static readonly string ID_OF_CHECK_ITEM_800C0002 = "0x800C0002";
        public static readonly string ID_OF_CHECK_ITEM_800C0003 = "0x800C0003";
        public static readonly string ID_OF_CHECK_ITEM_800C0004 = "0x800C0004";
        public static readonly string ID_OF_CHECK_ITEM_C00C0001 = "0xC00C0001";
        public static readonly string ID_OF_CHECK_ITEM_C00C0002 = "0xC00C0002";
        public static readonly string ID_OF_CHECK_ITEM_C00C0003 = "0xC00C0003";
        public static readonly string ID_OF_CHECK_ITEM_C00D0001 = "0xC00D0001";
        public static readonly string ID_OF_CHECK_ITEM_C00D0002 = "0xC00D0002";

        /// <summary>
        /// SEBOL declarations. The number of words of a declaration is the index of the
        /// instrument type in the statement, e.g. "global block PID TIC001".
        /// </summary>
        public static readonly string DECLARATION_BLOCK = "block";
        /// <summary>
        /// Two words, so in "global block PID TIC001" split at spaces the instrument type PID sits
        /// at index 2; "block" alone gives index 1, as in "block PID TIC001".
        /// </summary>
        public static readonly string DECLARATION_GLOBAL_BLOCK = "global block";
        /// <summary>
        /// One word, so the instrument type follows at index 1; "global genname" below has two
        /// words, so index 2.
        /// </summary>
        public static readonly string DECLARATION_GENNAME = "genname";
        public static readonly string DECLARATION_GLOBAL_GENNAME = "global genname";
        /// <summary>
        /// Two words, so index 2; "global unit genname" below has three words, so index 3.
        /// </summary>
        public static readonly string DECLARATION_UNIT_GENNAME = "unit genname";
        public static readonly string DECLARATION_GLOBAL_UNIT_GENNAME = "global unit genname";
        /// <summary>
        /// "global", "global block", "global genname" and "global unit genname" all start with the
        /// same word, so a StartsWith test for "global" also succeeds for the longer declarations;
        /// the same holds for "unit" and "unit genname". DECLARATION_GLOBAL also has the same text
        /// as KEYWORD_GLOBAL.
        /// </summary>
        public static readonly string DECLARATION_GLOBAL = "global";
        public static readonly string DECLARATION_UNIT = "unit";
        public static readonly string DECLARATION_ASSIGN = "assign";
        public static readonly string DECLARATION_TO = "to";
        public static readonly string DECLARATION_DEFINE = "#define";
        /// <summary>
        /// The file name part of an include can be checked with PATTERN_OF_INCLUDE_FILE_NAME, which
        /// accepts &lt;name.ext&gt; or "name.ext" but not a name with a folder, since \w excludes
        /// path separators.
        /// </summary>
        public static readonly string DECLARATION_INCLUDE = "#include";

        /// <summary>
        /// SEBOL keywords.
        /// </summary>
        public static readonly string KEYWORD_INTEGER = "integer";
        public static readonly string KEYWORD_LONG = "long";
        public static readonly string KEYWORD_FLOAT = "float";
        public static readonly string KEYWORD_DOUBLE = "double";
        public static readonly string KEYWORD_FUNCTION = "function";
        public static readonly string KEYWORD_GLOBAL = "global";
        public static readonly string KEYWORD_ALIAS = "alias";

        /// <summary>
        /// Machine IDs written after the instrument type, e.g. "PID:CFCS".
        /// </summary>
        public static readonly string MACHINE_ID_OF_CFCS = "CFCS";
        public static readonly string MACHINE_ID_OF_EFCS = "EFCS";
        /// <summary>
        /// Splitting "PID:CFCS" at this character gives "PID" and "CFCS"; a type written without
        /// ':' splits into one part only, with no machine ID.
        /// </summary>
        public static readonly char INSTRUMENT_TYPE_MODEL_SEPARATOR = ':';

        /// <summary>
        /// Statements in a #define or #include are read only in the first step of the first plane.
        /// </summary>
        public static readonly string FIRST_PLANE_NO = "1";
        /// <summary>
        /// Plane and step numbers are held as strings, so a text comparison of "01" with
        /// FIRST_STEP_NO or FIRST_PLANE_NO fails.
        /// </summary>
        public static readonly string FIRST_STEP_NO = "1";

        public static readonly char SPLIT_CHARACTER_OF_WHITE_SPACE = ' ';
        public static readonly char SPLIT_CHARACTER_OF_COMMA = ',';
        /// <summary>
        /// String form of SPLIT_CHARACTER_OF_WHITE_SPACE, for APIs that take a string, such as
        /// Replace or Join.
        /// </summary>
        public static readonly string WHILE_SPACE_CHARACTER = " ";
        public static readonly char COMMENT_CHARACTER = '!';
        /// <summary>
        /// A one-character string holding '"'. PATTERN_OF_STRING_IN_DOUBLE_QUTOES and
        /// PATTERN_OF_HEADER_FILE both require the text to start and end with it.
        /// </summary>
        public static readonly string DOUBLE_QUOTE = "\"";
        /// <summary>
        /// For "TestPAUA[100]", IndexOf("[") is 8 and IndexOf("]") is 12, so the text between them,
        /// Substring(9, 3), is "100".
        /// </summary>
        public static readonly string START_OF_ARRAY = "[";
        public static readonly string END_OF_ARRAY = "]";
        /// <summary>
        /// For "abcde()", IndexOf('(') is 5, and Substring(0, 5) is the function name "abcde".
        /// </summary>
        public static readonly char FUNC_PARAMETERS_START_CHARACTER = '(';
        public static readonly string PREFIX_VARIABLE_FOR_TAG_NAME = "%";
        /// <summary>
        /// Read from the running platform when Misc is initialized: a backslash on Windows.
        /// </summary>
        public static readonly string PATH_SEPARATER = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Equals PATH_SEPARATER.Length, the number of characters to step over one separator.
        /// </summary>
        public static readonly int NUM_OF_CHARACTER_PATH_SEPARATER = 1;

        public static readonly string HISR_LINE_SFCR = ":SFCR:";			//One line of HISR which is SFCR begins with :SFCR:
        public static readonly string HISR_STEP_IST = "IST";				//Step IST
        public static readonly string HISR_STEP_ST = "ST";					//Step ST
        public static readonly string HISR_STEP_LST = "LST";				//Step LST
        public static readonly string HISR_STEP_RO = "RO";					//Step RO
        public static readonly string HISR_STEP_LRO = "LRO";				//Step LRO
        public static readonly string HISR_TR = "TR";						//Transition Condition
        /// <summary>
        /// The header ends with a comma, so the CSV fields start right after it; HISR_LINE_SFCR
        /// ends with a colon instead.
        /// </summary>
        public static readonly string HISR_LINE_TTST = ":TTST,";			//One line of HISR which is TTST contain this header.
        public static readonly string HISR_LINE_TTFN = ":TTFN,";			//One line of HISR which is TTFN contain this header.
        public static readonly int HISR_INFO_CNT_STEP = 15;					//Csv information count of step
        public static readonly int HISR_INFO_CNT_TRAN = 10;					//Csv information count of transition condition
        public static readonly int HISR_INFO_CNT_TTST = 2;					//Csv information count of TTST

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the full path of a tag file from a path that contains the station name.
        /// </summary>
        public static string MakeTagFullPathByPath(string path, string stationName, string drawingName, string tagName)
        {
            // Stays empty, and is returned as is, when any of the four inputs is null or empty.
            string fullPath = string.Empty;
            if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(stationName) && !string.IsNullOrEmpty(drawingName) && !string.IsNullOrEmpty(tagName))
            {
                // Keeps the part of path before the first occurrence of stationName; with path
                // Root\FCS0101\SEQ_LIBRARY and station FCS0101 this is Root\.
                fullPath = path.Substring(0, path.IndexOf(stationName));
                string stationRoot = fullPath;
                // Adding stationName back rebuilds the station folder, and Path.Combine adds
                // FUNCTION_BLOCK, the drawing and the tag file, giving
                // Root\FCS0101\FUNCTION_BLOCK\DR0001\TIC001.edf on Windows. Whatever followed the
                // station name in path is dropped.
                fullPath = Path.Combine(stationRoot + stationName, PATH_FUNCTION_BLOCK, drawingName, tagName + EDF_SUFFIX);
            }
            return fullPath;
        }

        /// <summary>
        /// Makes the full path of a tag file from the FCS name.
        /// </summary>
        public static string MakeTagFullPathByFCSName(string oneFcsName, string drawingName, string fileName)
        {
            string fullPath = string.Empty;
            // With no file path wrapper the method returns an empty string and logs nothing.
            CBKEFilePathWrapper filePath = EdaWrapperDBIF.FilePath;
            if (filePath != null)
            {
                // GetFCSSeqLibSfcSeqPath writes a path for the station into fullPath through ref
                // and returns a status.
                uint result = filePath.GetFCSSeqLibSfcSeqPath(oneFcsName, null, ref fullPath);
                if (result != SUCCEED)
                {
                    // Clearing the path makes MakeTagFullPathByPath below return an empty string,
                    // because it needs a non-empty path, so a failed lookup yields an empty result
                    // after the error is logged.
                    fullPath = string.Empty;
                    string message = string.Concat("Can not make the full path by GetFCSSeqLibSfcSeqPath(), station name=", oneFcsName, ".");
                    Logger.SetLog(LogType.Error, 0, "Misc", message);
                }
                // Only the station root of the wrapper's path is kept. fileName gets EDF_SUFFIX
                // appended, so pass "TIC001", not "TIC001.edf", which would end in ".edf.edf".
                fullPath = MakeTagFullPathByPath(fullPath, oneFcsName, drawingName, fileName);
            }
            return fullPath;
        }

        /// <summary>
        /// Makes the full path of a tag file from the tag name.
        /// </summary>
        public static string MakeTagFullPathByTagName(string tagName)
        {
            string fullPath = string.Empty;
            // The station and drawing of the tag come from the tag table lookup by tag name.
            TagBaseInfo tagInfo = EdaWrapperDBIF.GetTagBaseInfoByTagTblSearch(null, tagName);
            // The tag name doubles as the file name, so the result ends in FUNCTION_BLOCK, then
            // the tag's drawing, then the tag name with .edf, under the tag's station folder.
            fullPath = MakeTagFullPathByFCSName(tagInfo.stationName, tagInfo.drawingName, tagName);
            return fullPath;
        }

        /// <summary>
        /// Gets the recipe number from a recipe name such as "RCP0001".
        /// </summary>
        public static int GetRcpNoFromRcpName(string rcpName)
        {
            // 0 is the result for null, empty or wrong-length names, and for names whose number
            // part fails to parse.
            int recipeNumber = 0;
            // Only the length is checked against FORMAT_RECIPE (7 characters); the "RCP" prefix
            // itself is not compared.
            if (!string.IsNullOrEmpty(rcpName) && rcpName.Length == FORMAT_RECIPE.Length)
            {
                try
                {
                    // Parses everything after the first three characters: "RCP0123" gives "0123"
                    // and thus 123, and "ABC0005" also gives 5, since the prefix is skipped
                    // unchecked. Four characters cannot exceed the int range, so only
                    // FormatException is caught.
                    recipeNumber = int.Parse(rcpName.Substring("RCP".Length));
                }
                catch (FormatException ex)
                {
                    // A non-numeric part, e.g. "RCP12AB", ends here: the error is logged and 0
                    // returned.
                    recipeNumber = 0;
                    string message = "Can not do GetRcpNoFromRcpName() correctly, recipe name= " + rcpName + ", error:" + ex.Message.ToString();
                    Logger.SetLog(LogType.Error, 0, "Misc", message);
                }
            }
            return recipeNumber;
        }

        /// <summary>
        /// Gets the unit recipe number from a unit recipe name such as "RcpPT01".
        /// </summary>
        public static int GetUnitRcpNoFromUnitRcpName(string unitRcpName)
        {
            // Same rule as GetRcpNoFromRcpName: 0 for null, empty, wrong-length or unparsable
            // names.
            int unitRecipeNumber = 0;
            // The length must be 7, the length of FORMAT_UNIT_RECIPE_NAME; "RcpPT7" (6 characters)
            // returns 0 without a log entry.
            if (!string.IsNullOrEmpty(unitRcpName) && unitRcpName.Length == FORMAT_UNIT_RECIPE_NAME.Length)
            {
                try
                {
                    // Parses the two characters after "RcpPT": "RcpPT07" gives 7 and "RcpPT32"
                    // gives 32.
                    unitRecipeNumber = int.Parse(unitRcpName.Substring("RcpPT".Length));
                }
                catch (FormatException ex)
                {
                    // For example, "RcpPTxx" is logged here and gives 0.
                    unitRecipeNumber = 0;
                    string message = "Can not do GetUnitRcpNoFromUnitRcpName() correctly, unit recipe name= " + unitRcpName + ", error:" + ex.Message.ToString();
                    Logger.SetLog(LogType.Error, 0, "Misc", message);
                }
            }
            return unitRecipeNumber;
        }

        /// <summary>
        /// Merges two string arrays into one.
        /// </summary>
        public static string[] MergeStringArray(string[] array1, string[] array2)
        {
            // null is returned only when both inputs are null.
            if (array1 == null && array2 == null)
            {
                return null;
            }
            if (array2 == null)
            {
                // Returns array1 itself, not a copy, so a caller that changes the result also
                // changes array1; the same holds for array2 below.
                return array1;
            }
            if (array1 == null)
            {
                return array2;
            }
            // A new array of the combined length, with array1's items first: {"A", "B"} and {"C"}
            // give {"A", "B", "C"}. Two empty arrays give a new empty array.
            string[] merged = new string[array1.Length + array2.Length];
            array1.CopyTo(merged, 0);
            array2.CopyTo(merged, array1.Length);
            return merged;
        }

        #endregion
    }
}
