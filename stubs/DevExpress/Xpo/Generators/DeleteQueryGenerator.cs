// Part of the DevExpress XPO stand-in (written from this repo's callers): statements that delete the rows of the objects fitting a criteria.
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo.Generators
{
    /// <summary>The criteria of a statement generator (the stand-in has one criteria for all tables).</summary>
    public sealed class ObjectGeneratorCriteriaSet
    {
        ObjectGeneratorCriteriaSet(CriteriaOperator criteria) { CommonCriteria = criteria; }
        public CriteriaOperator CommonCriteria { get; }
        public static ObjectGeneratorCriteriaSet GetCommonCriteriaSet(CriteriaOperator criteria) => new ObjectGeneratorCriteriaSet(criteria);
    }

    public static class DeleteQueryGenerator
    {
        /// <summary>One DELETE per table of the class (subclass tables first) for the keys of the objects that fit.</summary>
        public static List<ModificationStatement> GenerateDelete(XPClassInfo classInfo, ObjectGeneratorCriteriaSet criteriaSet, BatchWideDataHolder4Modification batchWideData)
        {
            var session = batchWideData.Session;
            var objects = session.Select(classInfo, criteriaSet.CommonCriteria);
            var key = classInfo.KeyProperty;
            var tables = objects.SelectMany(o => o.ClassInfo.TableChain).Distinct().OrderByDescending(c => c.TableChain.Count);
            return tables.Select(c => (ModificationStatement)new DeleteStatement
            {
                TableName = c.TableName, KeyColumn = key.MappingField,
                KeyValues = objects.Where(o => o.ClassInfo.TableChain.Contains(c)).Select(o => key.ToStore(session.GetKeyValue(o))).ToArray()
            }).ToList();
        }
    }
}
