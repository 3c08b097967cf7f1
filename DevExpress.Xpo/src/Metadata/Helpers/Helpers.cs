/*
 * Declares small metadata helper contracts: a three-way mode enum, an internal resolver that maps
 * a criteria expression to a Type, and a dictionary provider.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpo.Metadata.Helpers {
    public enum CriteriaTypeResolveKeyBehavior {
        AsIs,
        AlwaysKey,
        AlwaysReference
    }
    interface ICriteriaTypeResolver {
        Type Resolve(CriteriaOperator criteria);
    }
    
    public interface IXPDictionaryProvider {
        XPDictionary Dictionary{get;}
    }
}
