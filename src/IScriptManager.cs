/*
 * Lists, creates, deletes, enables and instantiates user scripts, and loads and saves their
 * source.
 */
using System.Collections.Generic;

namespace Crayfish
{
    public interface IScriptManager
    {
        List<Script> Scripts { get; }
        void Instantiate(Script script);
        string GetSource(Script script);
        void Save(Script script, string source);
        void SetEnabled(Script script, bool enabled);
        Script Create(string name);
        void Delete(Script script);
    }
}
