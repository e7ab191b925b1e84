/*
 * Each subclass builds a new ConditionGroupInfo with one fixed GroupLogic value (AND, OR, NOT_AND
 * or NOT_OR) and hands it to ConditionGroupNodeWrapper, which binds the node's Text to it. Every
 * new node therefore wraps its own group, and the group's logic is chosen by which subclass is
 * created rather than by an argument.
 */
namespace IXRARIO.Expert.Remote
{
    internal class AndConditionGroupNodeWrapper : ConditionGroupNodeWrapper
    {
        public AndConditionGroupNodeWrapper()
        :base(new ConditionGroupInfo
              {
                  GroupLogic = ConditionGroupLogic.AND,
              })
        {
        }
    }

    internal class OrConditionGroupNodeWrapper : ConditionGroupNodeWrapper
    {
        public OrConditionGroupNodeWrapper()
        :base(new ConditionGroupInfo
              {
                  GroupLogic = ConditionGroupLogic.OR,
              })
        {
        }
    }

    internal class NotAndConditionGroupNodeWrapper : ConditionGroupNodeWrapper
    {
        public NotAndConditionGroupNodeWrapper()
        :base(new ConditionGroupInfo
              {
                  GroupLogic = ConditionGroupLogic.NOT_AND,
              })
        {
        }
    }

    internal class NotOrConditionGroupNodeWrapper : ConditionGroupNodeWrapper
    {
        public NotOrConditionGroupNodeWrapper()
        :base(new ConditionGroupInfo
              {
                  GroupLogic = ConditionGroupLogic.NOT_OR,
              })
        {
        }
    }
}
