/*
 * Checks one recipe operation against a unit instance tag by running three checks in a fixed
 * order, where each check runs only while the earlier ones pass and all of them add rows to a
 * shared outcome table. Afterwards, only the rows added during this call are relabeled with the
 * caller's unit step number and operation name.
 */
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Batch.Tool.CrossReferenceLibrary
{
    class RcpOpProcedure : Procedure
    {
        public RcpOpProcedure(string path, string projectName) : base(path, projectName) { }

        public bool Check(string unitStepNo, string rcpOpName, UnitInstTag unitInstTagObj, RecipeHeader recipeHeaderObj, ref OutcomeTable checkResultTable
                        , ref OutcomeTable geneInsTypeCheckResultTab, ref Dictionary<string, OutcomeTable> checkedOperationTag)
        {
            bool result = true;
            // Rows below this index belong to earlier calls and are left untouched by the
            // relabeling.
            int rowCountBeforeCheck = checkResultTable.Count;

            List<TagGenericName> rcpOpeTagGenericNameList = GetAllOperationTagGenericNameList(unitInstTagObj);
            if (result) { result = CheckOpeGenName(unitInstTagObj, rcpOpeTagGenericNameList, ref checkResultTable); }
            if (result) { result = CheckOpeTagName(unitInstTagObj, rcpOpeTagGenericNameList, ref checkResultTable, ref geneInsTypeCheckResultTab, ref checkedOperationTag); }
            if (result) { result = CheckTransition(unitInstTagObj, recipeHeaderObj, ref checkResultTable); }

            // Runs even when a check fails, so failure rows are labeled too.
            ModifyCheckResultTableRecords(rowCountBeforeCheck, unitStepNo, rcpOpName, ref checkResultTable);

            return result;
        }

        private void ModifyCheckResultTableRecords(int oldRecordsCnt, string unitStepNo, string rcpOperationName, ref OutcomeTable checkResultTable)
        {
            if (checkResultTable != null)
            {
                for (int i = oldRecordsCnt; i < checkResultTable.Count; i++)
                {
                    // A step number already written by a check is kept as the operation step
                    // before being overwritten. For example, a row holding "3" gets
                    // operationStepNo "3", and unitStepNo is then set to the caller's value.
                    if (!String.IsNullOrEmpty(((CheckResult)checkResultTable[i]).unitStepNo))
                    {
                        ((CheckResult)checkResultTable[i]).operationStepNo = ((CheckResult)checkResultTable[i]).unitStepNo;
                    }
                    ((CheckResult)checkResultTable[i]).unitStepNo = unitStepNo;
                    ((CheckResult)checkResultTable[i]).recipeOperationName = rcpOperationName;
                }
            }
        }
    }
}
