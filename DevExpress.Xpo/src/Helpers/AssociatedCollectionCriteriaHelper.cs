/*
 * Returns the class whose objects make up a collection member, together with a criterion that
 * selects the objects of that collection belonging to instance. Only association lists and
 * many-to-many aliases are handled; any other member throws ArgumentException.
 */
namespace DevExpress.Xpo.Helpers {
	using System;
	using DevExpress.Data.Filtering;
	using DevExpress.Xpo.Metadata;

	public static class AssociatedCollectionCriteriaHelper {
		public struct Result {
			public readonly XPClassInfo CollectionClassInfo;
			public readonly CriteriaOperator Criteria;
			public Result(XPClassInfo collectionClassInfo, CriteriaOperator criteria) {
				this.CollectionClassInfo = collectionClassInfo;
				this.Criteria = criteria;
			}
		}
		public static Result ResolveDataForCollection(object instance, XPMemberInfo member) {
			// A one-to-many list matches objects whose associated reference equals instance. A
			// many-to-many list uses an aggregate over the associated collection that holds when
			// the collection contains instance.
			if(member.IsAssociationList) {   
				XPMemberInfo referenceMember = member.GetAssociatedMember();
				if(member.IsManyToMany) {    
					return new Result(referenceMember.Owner, new OperandProperty(referenceMember.Name)[new OperandProperty("This") == new OperandValue(instance)]);
				}
				return new Result(referenceMember.Owner, new OperandProperty(referenceMember.Name) == new OperandValue(instance));
			}
			if(member.IsManyToManyAlias) {
				ManyToManyAliasAttribute data = (ManyToManyAliasAttribute)member.GetAttributeInfo(typeof(ManyToManyAliasAttribute));
				XPMemberInfo manyToManyCollection = member.Owner.GetMember(data.OneToManyCollectionName);
				XPMemberInfo oneToManyAssociation = manyToManyCollection.GetAssociatedMember();
				CriteriaOperator filter = new OperandProperty(oneToManyAssociation.Name) == new OperandValue(instance);
				// The alias goes through the named one-to-many collection to the intermediate
				// class; filter picks the intermediate objects that belong to instance.
				XPMemberInfo referenceFromTable2 = oneToManyAssociation.Owner.GetMember(data.ReferenceInTheIntermediateTableName);
				if(referenceFromTable2.IsAssociation) {      
					return new Result(referenceFromTable2.ReferenceType, new OperandProperty(referenceFromTable2.GetAssociatedMember().Name)[filter]);
				}
				// When the reference has no association, a join over the intermediate class
				// matches the objects that the intermediate reference points to.
				return new Result(referenceFromTable2.ReferenceType, new JoinOperand(referenceFromTable2.Owner.FullName, new OperandProperty("^.This") == new OperandProperty(referenceFromTable2.Name) & filter));
			}
			throw new ArgumentException(Res.GetString("Helpers_ResolveDataForCollection"));
		}   
	}
}
