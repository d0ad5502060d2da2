/*
 * Exports clients, projects, task categories and tasks, with whole-minute totals of time spent,
 * into Word documents built from a template. Export lets the user pick an export project and a
 * date range. It then merges the configured custom properties into the CPL lists of the host's
 * clients, projects, categories and tasks and computes the totals. After that it starts Word and
 * lets ExportTasks write either one document per selected target or a single overview. Each
 * document is opened from the template, has its "#command#" placeholders replaced through Word's
 * Find and Replace, gets tables built at bookmarks named after table commands, and is saved under
 * a new name. The command arrays built by SetCommandTexts, TotalMinTime, StartDate, EndDate and
 * GeneralCustomProperties are shared state written during Export and read by every lookup.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;


using CompanyName1.ProgramName1.Forms;
using CompanyName1.ProgramName1;
using CompanyName1.ProgramName1.Objects;
using CompanyName1.ProgramName1.Objects.Plugin;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;

using WordInterop = Microsoft.Office.Interop.Word;

namespace WordExportPlugin
{
  public partial class Word : ExportPluginBase, IDisposable
  {

    #region local variables 

    /// <summary>
    /// Names under which AddTotalTime stores computed minutes as custom properties at task,
    /// category, project and client level. They differ from the "...123" entries in
    /// CommandTextList, so "#tasktimespend#" in a template is not found among the standard commands
    /// and resolves through the custom-property lookup instead.
    /// </summary>
    private string TotalTaskTimeCommandName;
    private string TotalTaskCatTimeCommandName;
    private string TotalProjectTimeCommandName;
    private string TotalClientTimeCommandName;
    /// <summary>
    /// Sum of the minutes of the tasks in the list, reset at the start of AddTotalTime. GetText
    /// formats it as hours and minutes for #totaltimespend#, while GetValue returns it as plain
    /// minutes.
    /// </summary>
    private int TotalMinTime;

    /// <summary>
    /// Indexed by the integer value of each StandardVariables member. The two slots after the last
    /// member hold the "#" that opens and closes a placeholder, and command searches skip them.
    /// </summary>
    private string[] CommandTextList;
    /// <summary>
    /// Indexed by TableVariables. A bookmark whose name equals one of these entries is where
    /// InsertTables builds the matching table.
    /// </summary>
    private string[] TableCommandTextList;

    /// <summary>
    /// Source of the saved export projects and custom-property settings. It is shared by Export and
    /// ShowConfiguration and disposed in cleanup.
    /// </summary>
    private WordExportManager WordExpManager;

    /// <summary>
    /// Replaced on each Export by AddCustomPropertiesToGeneralList. It is the last list searched
    /// when a command is not found on a task, category, project or client.
    /// </summary>
    private CustomPropertyList GeneralCustomProperties;

    /// <summary>
    /// Set from the Word form in Export. Until then both are null, and GetText and GetValue return
    /// "0" for #startdate# and #enddate#.
    /// </summary>
    private PrememberDateTime StartDate;
    private PrememberDateTime EndDate;
    

    #endregion

    #region Constructor

    /// <summary>
    /// constructor
    ///</summary>
    public Word()
      : base()
    {
      // Create a list of all the commands
      SetCommandTexts();

      // Created once here, so ShowConfiguration and Export work against the same manager.
      WordExpManager = new WordExportManager();

      // Starts empty and is replaced by AddCustomPropertiesToGeneralList during Export.
      GeneralCustomProperties = new CustomPropertyList();
    }


    /// <summary>
    /// destructor
    ///</summary>
    private void cleanup()
    {
      // Create a list of all the commands
      SetCommandTexts();

      // Both command arrays become null, so any GetText, InsertVariables or
      // IsBookmarkTextaValidTableCommand call after cleanup would fail. cleanup must therefore run
      // only when no export is in progress.
      CommandTextList = null;

      TableCommandTextList = null;

      if (WordExpManager != null)
        WordExpManager.Dispose();

      // The as-cast yields null when CustomPropertyList does not implement IDisposable, so Dispose
      // is called only where it exists.
      if ((GeneralCustomProperties as IDisposable) != null)
        (GeneralCustomProperties as IDisposable).Dispose();


    }

    #endregion

    #region File Functions

    /// <summary>
    /// The export methods call this before opening the template, so a missing file is reported
    /// before Word is asked to open it. File.Exists also returns false for null, empty or invalid
    /// paths and for files the process cannot access.
    /// </summary>
    public bool DoesFileExists(string FileName)
    {
      return (File.Exists(FileName));
    }

    #endregion

    #region Overwritten functions

    public override string DisplayTitle()
    {
      return "Word";
    }

    /// <summary>
    /// Export button clicked: exports the export project selected in the Word form
    /// </summary>
    public override void Export()
    {
      WordForm WForm = null;
      WordExportProject WExpProject = null;
      WordCustomProperties WCustomProperties = null;
      WordInterop.ApplicationClass WordApplication = null;

      // Passed by reference to Word's COM methods for every optional argument that should take
      // Word's default.
      object missing = System.Type.Missing;

      // The form is given the host's projects and the saved export projects to choose from.
      WForm = new WordForm(ProjectList, WordExpManager.GetWordExportProjectList());

      // Cancelling, or confirming without choosing an export project, returns before custom
      // properties are merged or Word is started.
      if (WForm.ShowDialog() != System.Windows.Forms.DialogResult.OK || WForm.GetWordExportProject() == null)
      {
        WForm.Dispose();
        return;
      }

      WExpProject = WForm.GetWordExportProject();
      // The dates are read before the form is disposed and kept in fields, because GetText and
      // GetValue read them for #startdate# and #enddate# during the export.
      StartDate = new PrememberDateTime((DateTime)WForm.SelectedStartDate());
      EndDate = new PrememberDateTime((DateTime)WForm.SelectedEndDate());
      WForm.Dispose();

      WCustomProperties = WordExpManager.GetWordCustomProperties();
      // Must run before ExportTasks. It merges the configured properties into the host's client,
      // project and task lists and computes the time totals that the placeholders and tables read.
      AddCustomProperties(ClientList, ProjectList, TaskList,
                          WCustomProperties.GeneralCustomProperties,
                          WCustomProperties.ClientCustomProperties,
                          WCustomProperties.ProjectCustomProperties,
                          WCustomProperties.TaskCategoryCustomProperties,
                          WCustomProperties.TaskCustomProperties);

      // One Word instance serves all documents of this export. The finally block quits it whether
      // ExportTasks succeeded or threw.
      WordApplication = new WordInterop.ApplicationClass();

      try
      {
        // How idlist1 and idlist2 are read depends on the selected export type; ExportTasks routes
        // them to the matching ExportAs method.
        ExportTasks(WordApplication, WExpProject.Name, WExpProject.TemplateFile,
                    WExpProject.ExportDirectory, WExpProject.SelectedExportType,
                    ClientList, ProjectList, TaskList, WExpProject.idlist1, WExpProject.idlist2,
                    WExpProject.ClientTableProperties,
                    WExpProject.ProjectTableProperties,
                    WExpProject.TaskCatTableProperties,
                    WExpProject.TaskTableProperties);
      }
      catch (Exception ex)
      {
        // Any failure, including the fixed load and save messages from the ExportAs methods, is
        // shown to the user, and the export stops at the document that failed.
        MessageBox.Show(ex.Message);
      }
      finally
      {
        WordApplication.Quit(ref missing, ref missing, ref missing);
      }
    }

    #region Configuration

    /// <summary>
    /// Used when clicked on the configure button in the plugin manager
    /// </summary>
    public override bool IsConfigurationUsed()
    {
      return (true);
    }

    /// <summary>
    /// Configuration button clicked
    /// </summary>
    public override void ShowConfiguration()
    {
      WordConfigurationForm ConfForm = null;

      // The form receives the current projects and custom-property settings, so the user edits the
      // saved state.
      ConfForm = new WordConfigurationForm(ClientList, ProjectList, WordExpManager.GetWordExportProjectList(), WordExpManager.GetWordCustomProperties());

      // Only a confirmed dialog changes and saves the settings; a cancelled one leaves the manager
      // untouched.
      if (ConfForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        try
        {

          WordExpManager.SetWordCustomProperties(ConfForm.GetWordCustomProperties());
          // Both edited settings are handed to the manager before Save, so that call stores the
          // new values.
          WordExpManager.SetWordExportProjectList(ConfForm.GetWordExportProjectList());

          WordExpManager.Save();
	 
        }
        catch (Exception ex)
        {
          // A failing Save is reported but not retried, and the form is still disposed below.
          MessageBox.Show(ex.Message);
        }

      }
      ConfForm.Dispose();
    }

    #endregion

    #endregion

    #region Set Functions

    /// <summary>
    /// Builds the placeholder vocabulary. Each StandardVariables member's integer value is its slot
    /// in CommandTextList, which lets GetText cast a found index straight back to the enum. This
    /// needs the members to run 0, 1, 2 and so on without gaps; otherwise an assignment falls
    /// outside the array.
    /// </summary>
    public void SetCommandTexts()
    {
      Array StandardVariables = null;
      Array TableVariables = null;



      // These four names are the commands of the totals that AddTotalTime writes into CPL lists.
      TotalTaskTimeCommandName = "tasktimespend";

      TotalTaskCatTimeCommandName = "taskcategorytimespend";

      TotalProjectTimeCommandName = "projecttimespend";

      TotalClientTimeCommandName = "clienttimespend";



      StandardVariables = System.Enum.GetValues(typeof(WordExportPlugin.StandardVariables));

      // Two extra slots: with N members the delimiters sit at N and N+1, which InsertVariables and
      // GetCalculationFromText read as Length - 2 and Length - 1.
      CommandTextList = new string[StandardVariables.Length + 2];

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TotalTimeSpend)] = "totaltimespend";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.CurrentDate)] = "currentdate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.StartDate)] = "startdate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.EndDate)] = "enddate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ProjectName)] = "projectname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ProjectID)] = "projectid";

      // The time-spent standard entries carry a suffix, so they never equal the total names above.
      // GetText's cases for them end in break and yield "*Invalid Command*", while the unsuffixed
      // names are served from custom properties.
      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ProjectTimeSpend)] = "projecttimespend123";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskCatName)] = "taskcategoryname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskCatID)] = "taskcategoryid";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskCatTimespend)] = "taskcategorytimespend123";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskName)] = "taskname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskID)] = "taskid";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskStartDateTime)] = "taskstartdate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskEndDateTime)] = "taskenddate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskTimeSpend)] = "tasktimespend123";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.TaskDescription)] = "taskdescription";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientCompanyName)] = "clientcompanyname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientContactPerson1givenname)] = "clientcontactpersongivenname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientContactPerson1surname)] = "clientcontactpersonsurname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientContactPersonGender)] = "clientcontactpersongender";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientContactPerson1title)] = "clientcontactpersontitle";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientStreet)] = "clientstreetname";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientStreetNumber)] = "clientstreetnumber";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientZipCode)] = "clientzipcode";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientCity)] = "clientcity";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientState)] = "clientstate";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientCountry)] = "clientcountry";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientTelephone)] = "clienttelephone";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientID)] = "clientid";

      CommandTextList[System.Convert.ToInt32(WordExportPlugin.StandardVariables.ClientTimespend)] = "clienttimespend123";

      // The same "#" sits on both sides, so a task-name placeholder reads "#taskname#" in a
      // template.
      CommandTextList[StandardVariables.Length]     = "#";
      CommandTextList[StandardVariables.Length + 1] = "#";


      TableVariables = System.Enum.GetValues(typeof(WordExportPlugin.TableVariables));

      // One entry per TableVariables member, again indexed by its integer value.
      TableCommandTextList = new string[TableVariables.Length];

      // These strings must match bookmark names in the template exactly; the comparison is
      // case-sensitive.
      TableCommandTextList[System.Convert.ToInt32(WordExportPlugin.TableVariables.Client)] = "clienttable";

      TableCommandTextList[System.Convert.ToInt32(WordExportPlugin.TableVariables.Project)] = "projecttable";

      TableCommandTextList[System.Convert.ToInt32(WordExportPlugin.TableVariables.TaskCat)] = "taskcategorytable";

      TableCommandTextList[System.Convert.ToInt32(WordExportPlugin.TableVariables.Task)] = "tasktable";
    }


    #endregion
    #region Get functions

    /// <summary>
    ///  Returns the index in the CList who has this Projectid in its ProjectIdList
    /// </summary>
    public int GetClientPositionFromProjectid(ClientList CList, int Projid)
    {
      // -1 is the "no id" marker throughout this class. It, a null list and a miss all give -1.
      // When a project appears in several clients, the first client in list order wins.
      if (Projid == -1)
      {
        return (-1);
      }


      if (CList == null)
      {
        return (-1);
      }

      for (int i = 0; i < CList.Count; i++)
      {
        for (int j = 0; j < CList[i].ProjectIdList.Count; j++)
        {
          if (CList[i].ProjectIdList[j] == Projid)
          {
            return (i);
          }
        }
      }
      return (-1);

    }

    /// <summary>
    ///  Returns the index in the CList with the right id
    /// </summary>
    public int GetPositionFromClientId(ClientList CList, int Clientid)
    {
      // Linear search by id; the first client with that id is returned.
      if (Clientid == -1)
      {
        return (-1);
      }


      if (CList == null)
      {
        return(-1);
      }

      for (int i = 0; i < CList.Count; i++)
      {
        if (CList[i].id == Clientid)
        {
          return (i);
        }
      }

      return (-1);
    }

    /// <summary>
    ///  Returns the index in the PList with the right id
    /// </summary>
    public int GetPositionFromProjectId(ProjectList PList, int Projid)
    {
      // Same search over projects. Callers chain the result into GetPositionFromTaskCatId, which
      // passes -1 on.
      if (Projid == -1)
      {
        return (-1);
      }

      if (PList == null)
      {
        return (-1);
      }
        
      for (int i = 0; i < PList.Count; i++)
      {
        if (PList[i].id == Projid)
        {
          return (i);
        }
      }
      return (-1);
    }

    /// <summary>
    /// Takes a project position, not a project id, and searches that project's TCL by id. A -1
    /// position from a failed project lookup returns -1 before PList is indexed, so chained lookups
    /// fail quietly. Any position other than -1 must lie inside PList.
    /// </summary>
    public int GetPositionFromTaskCatId(ProjectList PList, int Projposition, int TaskCatid)
    {

      if (Projposition == -1)
      {
        return (-1);
      }

      if (TaskCatid == -1)
      {
        return (-1);
      }

      if (PList == null)
      {
    	  return(-1);  
      }

      for (int i = 0; i < PList[Projposition].TCL.Count; i++)
      {
        if (PList[Projposition].TCL[i].id == TaskCatid)
        {
          return (i);
        }
      }
      return (-1);

    }

    /// <summary>
    /// Linear search of the task list by id, returning the first match.
    /// </summary>
    public int GetPositionFromTaskId(TaskList TList, int Taskid)
    {

      if (TList == null)
      {
        return (-1);
      }

      if (Taskid == -1)
      {
        return (-1);
      }

      for (int i = 0; i < TList.Count; i++)
      {
        if (TList[i].id == Taskid)
        {
          return (i);
        }
      }

      return (-1);
    }

    /// <summary>
    /// Returns true when the CusomPropertyList has a property with the comand CommandName
    /// </summary>
    public bool DoesCustomPropertyExists(string CommandName, CustomPropertyList CustomPropList)
    {
      // Compares each property's Command using ordinal, case-sensitive string equality. The list
      // itself must not be null.
      for (int i = 0; i < CustomPropList.Count; i++)
      {
        if (CommandName == CustomPropList[i].Command)
        {
          return (true);
        }
      }

      return (false);
    }

    /// <summary>
    /// Returns the position in the CustomPropList where the CommandName is found
    /// </summary>
    public int GetPositionFromCommandName(string CommandName, CustomPropertyList CustomPropList)
    {
      // Returns the first match, so a list holding the same command twice always resolves to its
      // earlier entry.
      for (int i = 0; i < CustomPropList.Count; i++)
      {
        if (CommandName == CustomPropList[i].Command)
        {
          return (i);
        }
      }
      return (-1);
    }
    #endregion
    #region Add CustomPropertyList functions

    /// <summary>
    /// Computes time totals bottom-up. Each task's minutes are stored in its CPL and added to its
    /// category, categories are summed into their project, and projects into the clients that list
    /// them. Values are kept as decimal strings of whole minutes and parsed back with
    /// Convert.ToInt32 at each level.
    /// </summary>
    public void AddTotalTime(ClientList CList, ProjectList PList, TaskList TList)
    {
      int c;
      int p = -1;
      int t = -1;



      // Reset so that a second export does not add onto the previous total.
      TotalMinTime = 0;

      
      if (TList != null)
      {
        for (int i = 0; i < TList.Count; i++)
        {
          if (TaskList[i].CPL.Count != 0)
          {
            // The clock times give the minutes within a day, and each day between the two dates
            // adds 24 hours. For example, 09:15 to 11:45 gives 705 - 555 = 150 minutes, and 23:00
            // to 01:00 the next day gives 60 - 1380 + 1440 = 120.
            c = (TList[i].EndDateTime.Hour * 60 + TList[i].EndDateTime.Minute) - (TList[i].StartDateTime.Hour * 60 + TList[i].StartDateTime.Minute);
            c = c + (TList[i].EndDateTime.Value.Date - TList[i].StartDateTime.Value.Date).Days * 24 * 60;
            TList[i].CPL.Add(new CustomProperty(TotalTaskTimeCommandName,
                                                TotalTaskTimeCommandName,
                                                CustomPropertyTypes.Calculate,
                                                CustomPropertyDisplayString.Hours,
                                                System.Convert.ToString(c)));

            // Every task adds to the grand total, whether or not its category is found below.
            TotalMinTime = TotalMinTime + c;

          }
          else if (DoesCustomPropertyExists(TotalTaskTimeCommandName, TList[i].CPL) == false)
          {
            // Taken when the task's CPL lacks the total: a new property is added holding the
            // minutes.
            c = (TList[i].EndDateTime.Hour * 60 + TList[i].EndDateTime.Minute) - (TList[i].StartDateTime.Hour * 60 + TList[i].StartDateTime.Minute);
            c = c + (TList[i].EndDateTime.Value.Date - TList[i].StartDateTime.Value.Date).Days * 24 * 60;
            TList[i].CPL.Add(new CustomProperty(TotalTaskTimeCommandName,
                                                          TotalTaskTimeCommandName,
                                                          CustomPropertyTypes.Calculate,
                                                          CustomPropertyDisplayString.Hours,
                                                          System.Convert.ToString(c)));

            TotalMinTime = TotalMinTime + c;

          }
          else
          {
            // The property is already present, so its value is overwritten with the fresh count
            // instead of a second entry being added.
            c = (TList[i].EndDateTime.Hour * 60 + TList[i].EndDateTime.Minute) - (TList[i].StartDateTime.Hour * 60 + TList[i].StartDateTime.Minute);
            c = c + (TList[i].EndDateTime.Value.Date - TList[i].StartDateTime.Value.Date).Days * 24 * 60;
            int pos = GetPositionFromCommandName(TotalTaskTimeCommandName, TList[i].CPL);

            TotalMinTime = TotalMinTime + c;

            if (pos != -1)
            {
              TList[i].CPL[pos].Value = c.ToString();
            }

          }


          // A task with an unknown project or category gets no category total: one of the lookups
          // returns -1 and the block is skipped.
          p = GetPositionFromProjectId(PList, TList[i].Projectid);
          t = GetPositionFromTaskCatId(PList, p, TList[i].Categoryid);

          if (p != -1 && t != -1)
          {

            // An empty category CPL simply receives the total, with this task's minutes as the
            // starting value.
            if (PList[p].TCL[t].CPL.Count == 0)
            {

              PList[p].TCL[t].CPL.Add(new CustomProperty
                                    (TotalTaskCatTimeCommandName,
                                    TotalTaskCatTimeCommandName,
                                    CustomPropertyTypes.Calculate,
                                    CustomPropertyDisplayString.Hours,
                                    c.ToString()));
            }
            else
            {
              // Running sum per category: a stored "150" plus a task of 120 minutes gives "270". c
              // is reused for the new total, which is harmless because it is recomputed for the
              // next task.
              int pos = GetPositionFromCommandName(TotalTaskCatTimeCommandName, PList[p].TCL[t].CPL);

              if (pos != -1)
              {

                c = System.Convert.ToInt32(PList[p].TCL[t].CPL[pos].Value) + c;

                PList[p].TCL[t].CPL[pos].Value = c.ToString();
              }
              else
              {

                // The category has other properties but no total yet, so one is added with this
                // task's minutes.
                PList[p].TCL[t].CPL.Add(new CustomProperty
                                      (TotalTaskCatTimeCommandName,
                                      TotalTaskCatTimeCommandName,
                                      CustomPropertyTypes.Calculate,
                                      CustomPropertyDisplayString.Hours,
                                      c.ToString()));

              }
            }



          }

        }
      }

      if (PList != null)
      {
        for (int i = 0; i < PList.Count; i++)
        {
          int pos;

          if (PList[i].CPL.Count != -1)
          {
            PList[i].CPL.Add(new CustomProperty(TotalProjectTimeCommandName,
                                                      TotalProjectTimeCommandName,
                                                      CustomPropertyTypes.Calculate,
                                                      CustomPropertyDisplayString.Hours,
                                                      "0"));

          }
          else
          {
            pos = GetPositionFromCommandName(TotalProjectTimeCommandName, PList[i].CPL);


            if (pos != -1)
            {
              PList[i].CPL.Add(new CustomProperty(TotalProjectTimeCommandName,
                                                        TotalProjectTimeCommandName,
                                                        CustomPropertyTypes.Calculate,
                                                        CustomPropertyDisplayString.Hours,
                                                        "0"));
            }
            else
            {
              PList[i].CPL[pos].Value = "0";
            }

          }

          // pos is fetched by name after the block above, so it points at the first project-total
          // property in the list.
          pos = GetPositionFromCommandName(TotalProjectTimeCommandName, PList[i].CPL);


          // Each category's total is added onto the project's running value; starting from "0",
          // categories with 270 and 60 minutes give "330".
          for (int j = 0; j < PList[i].TCL.Count; j++)
          {
            int pos2 = GetPositionFromCommandName(TotalTaskCatTimeCommandName, PList[i].TCL[j].CPL);

            if (pos2 != -1)
            {
              int d = System.Convert.ToInt32(PList[i].TCL[j].CPL[pos2].Value) + System.Convert.ToInt32(PList[i].CPL[pos].Value);

              PList[i].CPL[pos].Value = d.ToString();
            }
            else
            {
              // A category without a total gets one set to "0", so a later #taskcategorytimespend#
              // lookup on it still finds a numeric value.
              PList[i].TCL[j].CPL.Add(new CustomProperty(TotalTaskCatTimeCommandName,
                                                        TotalTaskCatTimeCommandName,
                                                        CustomPropertyTypes.Calculate,
                                                        CustomPropertyDisplayString.Hours,
                                                        "0"));
            }
          }
        }

      }

      if (CList != null)
      {
        for (int i = 0; i < CList.Count; i++)
        {
          // Reuses an existing client total or appends a new one set to "0". An existing value is
          // not reset and becomes the starting point of the sum below.
          int posc = GetPositionFromCommandName(TotalClientTimeCommandName, CList[i].CPL);

          if (posc == -1)
          {

            CList[i].CPL.Add(new CustomProperty(TotalClientTimeCommandName,
                                                TotalClientTimeCommandName,
                                                CustomPropertyTypes.Calculate,
                                                CustomPropertyDisplayString.Hours,
                                                "0"));

            // The new property was appended, so it is the last entry.
            posc = (CList[i].CPL.Count - 1);
          }

          for (int j = 0; j < CList[i].ProjectIdList.Count; j++)
          {
            int pos;

            // Project ids missing from PList, and projects without a total, add nothing.
            p = GetPositionFromProjectId(PList, CList[i].ProjectIdList[j]);

            if (p != -1)
            {
              pos = GetPositionFromCommandName(TotalProjectTimeCommandName, PList[p].CPL);

              if (pos != -1)
              {

                // The client total is the sum of its projects' totals; starting from "0", projects
                // with 330 and 90 minutes give "420".
                int q = System.Convert.ToInt32(PList[p].CPL[pos].Value) + System.Convert.ToInt32(CList[i].CPL[posc].Value);

                CList[i].CPL[posc].Value = q.ToString();

              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Merges the configured properties at every level first and computes totals last. The merges
    /// can replace a CPL list with a fresh clone, which would drop any totals written earlier.
    /// </summary>
    public void AddCustomProperties
                               (ClientList CList,
                                ProjectList PList,
                                TaskList TList,
                                CustomPropertyList GeneralCustomProp,
                                CustomPropertyList ClientCustomProp,
                                CustomPropertyList ProjectCustomProp,
                                CustomPropertyList TaskCatCustomProp,
                                CustomPropertyList TaskCustomProp)
    {
      AddCustomPropertiesToTasks(TList, TaskCustomProp);
      AddCustomPropertiesToProjectAndTaskCat(PList, ProjectCustomProp, TaskCatCustomProp);
      AddCustomPropertiesToClientList(CList, ClientCustomProp);
      AddCustomPropertiesToGeneralList(GeneralCustomProp);

      AddTotalTime(CList, PList, TList);

    }
    /// <summary>
    /// When TaskCustomProp is not null, every task ends up with a clone of it. A non-empty CPL is
    /// replaced by the clone outright. An empty one goes through
    /// AddCustomPropertiesToCustomProplist, which returns a clone of the source for an empty
    /// target.
    /// </summary>
    public void AddCustomPropertiesToTasks(TaskList TList, CustomPropertyList TaskCustomProp)
    {

      if (TList != null)
      {
        for (int i = 0; i < TList.Count; i++)
        {
          if (TList[i].CPL.Count != 0)
          {
            TList[i].CPL = (CustomPropertyList)TaskCustomProp.Clone();
          }
          else
          {
            TList[i].CPL = AddCustomPropertiesToCustomProplist(TList[i].CPL, TaskCustomProp);
          }
        }
      }
    }

    /// <summary>
    /// Gives projects the project properties and their TCL entries the task-category properties,
    /// replacing each CPL with a clone in the branch taken.
    /// </summary>
    public void AddCustomPropertiesToProjectAndTaskCat
           (
            ProjectList PList,
            CustomPropertyList ProjectCustomProp,
            CustomPropertyList TaskCatCustomProp
           )
    {

      if (PList != null)
      {
        for (int i = 0; i < PList.Count; i++)
        {
          if (PList[i].CPL.Count != -1)
          {
            PList[i].CPL = (CustomPropertyList)ProjectCustomProp.Clone();

          }
          else
          {
            PList[i].CPL = AddCustomPropertiesToCustomProplist(PList[i].CPL, ProjectCustomProp);
          }



          // Categories are handled inside each project's loop.
          for (int j = 0; j < PList[i].TCL.Count; j++)
          {

            if (PList[i].TCL[j].CPL.Count != -1)
            {
              PList[i].TCL[j].CPL = (CustomPropertyList)TaskCatCustomProp.Clone();
            }
            else
            {
              PList[i].TCL[j].CPL = AddCustomPropertiesToCustomProplist(PList[i].TCL[j].CPL, ProjectCustomProp);
            }

          }
        }

      }

    }
    /// <summary>
    /// Replaces the shared field used by InsertVariables' last pass and as the final fallback of
    /// GetPropertyValue and GetCustomPropertyText.
    /// </summary>
    public void AddCustomPropertiesToGeneralList(CustomPropertyList GeneralCustomProp)
    {

      if (GeneralCustomProperties.Count != -1)
      {
        GeneralCustomProperties = (CustomPropertyList)GeneralCustomProp.Clone();
      }
      else
      {
        GeneralCustomProperties = AddCustomPropertiesToCustomProplist(GeneralCustomProperties, GeneralCustomProp);
      }

    }

    /// <summary>
    /// Clients get the client properties in the same way projects get theirs.
    /// </summary>
    public void AddCustomPropertiesToClientList(ClientList CList, CustomPropertyList ClientCustomProp)
    {
      if (CList != null)
      {
        for (int i = 0; i < CList.Count; i++)
        {

          if (CList[i].CPL.Count != -1)
          {
            CList[i].CPL = (CustomPropertyList)ClientCustomProp.Clone();
          }
          else
          {
            CList[i].CPL = AddCustomPropertiesToCustomProplist(CList[i].CPL, ClientCustomProp);
          }

        }
      }
    }

    /// <summary>
    /// Adds the custom properties from one list to another. Adding can also mean updateing.
    ///
    /// if the ListToaddto is empty the result will be the ListToaddFrom
    /// 
    /// if the ListToaddfrom is empty original ListToaddTo
    ///   
    /// </summary>
    /// <param name="ListToAddTo"> the list you want to add the individual to, this will ne be changed</param>
    /// <param name="ListToAddFrom">the list you want to add to the individual, this will not be changed</param>
    /// <returns>the result</returns>
    public CustomPropertyList AddCustomPropertiesToCustomProplist(CustomPropertyList ListToAddTo, CustomPropertyList ListToAddFrom)
    {
      // Entries are matched by Name, not Command. For example, merging the source [B=5, C=7] into
      // the target [A=1, B=2] gives [A=1, B=5, C=7]: B is replaced by a clone of the source entry
      // and C is appended.
      bool need_to_add = true;

      // Null lists are treated as empty, so the method never returns null.
      if (ListToAddTo == null)
      {
        ListToAddTo = new CustomPropertyList();
      }

      if (ListToAddFrom == null)
      {
        ListToAddFrom = new CustomPropertyList();
      }

      // An empty target yields a clone of the source; two empty lists give an empty list.
      if (ListToAddTo.Count == 0)
        return ((CustomPropertyList)ListToAddFrom.Clone());


      // The work happens on a clone, so ListToAddTo itself is not modified.
      CustomPropertyList ResultListOfCustomProperties = (CustomPropertyList)ListToAddTo.Clone();


      for (int i = 0; i < ListToAddFrom.Count; i++)
      {
        need_to_add = true;

        // The inner loop does not stop at the first hit, so every result entry sharing the name is
        // replaced.
        for (int j = 0; j < ResultListOfCustomProperties.Count; j++)
        {
          if (ListToAddFrom[i].Name == ResultListOfCustomProperties[j].Name)
          {
            ResultListOfCustomProperties[j] = ((CustomProperty)ListToAddFrom[i].Clone());
            need_to_add = false;

          }
        }

        if (need_to_add == true)
        {
          // Appended without Clone, unlike the replacements above.
          ResultListOfCustomProperties.Add(ListToAddFrom[i]);
          need_to_add = false;
        }

      }

      return (ResultListOfCustomProperties);

    }



    #endregion

    #region Export Functions

    /// <summary>
    /// Dispatches on the export type. All writes a single overview.doc into ExportDirectory. Client
    /// and Project treat idlist1 as client or project ids. TaskCat pairs idlist1 project ids with
    /// idlist2 category ids by index. Any other type writes nothing.
    /// </summary>
    public void ExportTasks(WordInterop.ApplicationClass WordApplication,
      string WordExportProjectName, string TemplateFilename,
      string ExportDirectory, ExportTypes SelectedExportType, ClientList CList, ProjectList PList,
      TaskList TList, List<int> idlist1, List<int> idlist2,
      TableProperties ClientTableProperties,
      TableProperties ProjectTableProperties,
      TableProperties TaskCatTableProperties,
      TableProperties TaskTableProperties)
    {
      try
      {
        switch (SelectedExportType)
        {
          case ExportTypes.All:
            // Directory and name are joined with a backslash, so an ExportDirectory that already
            // ends in one yields a doubled separator.
            ExportAsOverview(WordApplication, TemplateFilename, ExportDirectory + "\\overview.doc",
                                     CList, PList, TList,
                                     ClientTableProperties,
                                     ProjectTableProperties,
                                     TaskCatTableProperties,
                                     TaskTableProperties);

            break;

          case ExportTypes.Client:

            ExportAsClients(WordApplication, WordExportProjectName, TemplateFilename, ExportDirectory,
                                    CList, PList, TList, idlist1,
                                    ClientTableProperties,
                                    ProjectTableProperties,
                                    TaskCatTableProperties,
                                    TaskTableProperties);


            break;

          case ExportTypes.Project:

            ExportAsProjects(WordApplication, WordExportProjectName, TemplateFilename, ExportDirectory,
                                    CList, PList, TList, idlist1,
                                    ClientTableProperties,
                                    ProjectTableProperties,
                                    TaskCatTableProperties,
                                    TaskTableProperties);

            break;

          case ExportTypes.TaskCat:
            ExportAsTaskCategorys(WordApplication, WordExportProjectName, TemplateFilename, ExportDirectory,
                                     CList, PList, TList, idlist1, idlist2,
                                     ClientTableProperties,
                                     ProjectTableProperties,
                                     TaskCatTableProperties,
                                     TaskTableProperties);

            break;
          default:
            break;
        }
      }
      catch (Exception ex)
      {
        // Exceptions leave this method for Export, which shows their message.
        throw (ex);
      }
    }




    /// <summary>
    /// exports a list of Task Categories to separate file
    /// 
    /// the projectidlist must have the some size as the TaskCatidlist
    ///  
    /// </summary>
    public void ExportAsTaskCategorys(
      WordInterop.ApplicationClass WordApplication, string WordExportProjectName,
      string TemplateFilename, string ExportDirectory,
      ClientList CList, ProjectList PList, TaskList Tlist, List<int> projectidlistpart,
      List<int> taskcatidlistpart,
      TableProperties ClientTableProperties,
      TableProperties ProjectTableProperties,
      TableProperties TaskCatTableProperties,
      TableProperties TaskTableProperties)
    {

      // Each file name is the export name, a space, then the project name and category name joined
      // without a separator. Export "A", project "P" and category "C" give "A PC.doc".
      int p;
      int t;

      string task_cat_name = null;

      // The two lists are read as pairs by index, so a size mismatch is rejected before any file
      // is written.
      if (projectidlistpart.Count != taskcatidlistpart.Count)
      {
        throw new System.Exception("Error projectidlistpart and taskcatidlistpart are a different size");
      }

      p = -1;
      t = -1;

      for (int i = 0; i < projectidlistpart.Count; i++)
      {
        p = GetPositionFromProjectId(PList, projectidlistpart[i]);

        // When the project is not found, p is -1 and t is -1 as well, so the pair is skipped
        // without touching PList.
        t = GetPositionFromTaskCatId(PList, p, taskcatidlistpart[i]);

        if (t != -1)
        {
          task_cat_name = WordExportProjectName + " " + PList[p].Name + PList[p].TCL[t].Name;

          // Clientid is -1, so GetText resolves the standard client placeholders from the first
          // client that lists this project.
          ExportAsTaskCategory(WordApplication, TemplateFilename, ExportDirectory + "\\" + task_cat_name + ".doc",
                                CList, PList, Tlist, -1,
                                projectidlistpart[i], taskcatidlistpart[i],
                                ClientTableProperties, ProjectTableProperties,
                                TaskCatTableProperties, TaskTableProperties);
        }


      }
    }

    /// <summary>
    /// exports a list of Projects to separate files
    /// </summary>
    public void ExportAsProjects(
      WordInterop.ApplicationClass WordApplication, string WordExportProjectName,
      string TemplateFilename, string ExportDirectory,
      ClientList CList, ProjectList PList, TaskList Tlist, List<int> ProjectidList,
      TableProperties ClientTableProperties,
      TableProperties ProjectTableProperties,
      TableProperties TaskCatTableProperties,
      TableProperties TaskTableProperties)
    {

      // Ids that match no project are skipped. Every other id produces its own document, named
      // after the export and the project.
      int p;

      string project_name = null;

      p = -1;

      for (int i = 0; i < ProjectidList.Count; i++)
      {
        p = GetPositionFromProjectId(PList, ProjectidList[i]);


        if (p != -1)
        {
          project_name = WordExportProjectName + " " + PList[p].Name ;

          // As with categories, the client passed is -1; for standard placeholders GetText derives
          // it from the project.
          ExportAsProject(WordApplication, TemplateFilename, ExportDirectory + "//" + project_name + ".doc",
                                CList, PList, Tlist, -1, ProjectidList[i], 
                                ClientTableProperties, ProjectTableProperties,
                                TaskCatTableProperties, TaskTableProperties);
        }


      }
    }


    /// <summary>
    /// exports a list of Clients to separate files
    /// </summary>
    public void ExportAsClients(
      WordInterop.ApplicationClass WordApplication, string WordExportProjectName,
      string TemplateFilename, string ExportDirectory,
      ClientList CList, ProjectList PList, TaskList Tlist, List<int> ClientidList,
      TableProperties ClientTableProperties,
      TableProperties ProjectTableProperties,
      TableProperties TaskCatTableProperties,
      TableProperties TaskTableProperties)
    {

      // Ids that match no client are skipped. Each found client yields a document named after the
      // export and the client's company name.
      int c;

      string client_name = null;

      c = -1;

      for (int i = 0; i < ClientidList.Count; i++)
      {
        c = GetPositionFromClientId(CList, ClientidList[i]);

        if (c != -1)
        {
          client_name = WordExportProjectName + " " + CList[c].CompanyName;

          // Only the client id is passed; ExportAsClient uses -1 for project, category and task.
          ExportAsClient(WordApplication, TemplateFilename, ExportDirectory + "//" + client_name + ".doc",
                                CList, PList, Tlist, ClientidList[i], 
                                ClientTableProperties, ProjectTableProperties,
                                TaskCatTableProperties, TaskTableProperties);
        }


      }

    }

    #endregion
    #region Insert command functions

    /// <summary>
    /// Exact, case-sensitive comparison of a bookmark name with each table command.
    /// </summary>
    public bool IsBookmarkTextaValidTableCommand(string BookmarkText)
    {

      for (int i = 0; i < TableCommandTextList.Length; i++)
      {
        if (TableCommandTextList[i] == BookmarkText)
        {
          return (true);
        }
      }

      return (false);


    }

    /// <summary>
    /// Maps a table command back to its enum value. An unknown name falls back to Project, but
    /// InsertTables only calls this after IsBookmarkTextaValidTableCommand has accepted the name.
    /// </summary>
    public TableVariables GetTableVariables(string Name)
    {
      if (TableCommandTextList[System.Convert.ToInt32(TableVariables.Client)] == Name)
      {
        return (TableVariables.Client);
      }
      if (TableCommandTextList[System.Convert.ToInt32(TableVariables.Project)] == Name)
      {
        return (TableVariables.Project);
      }
      if (TableCommandTextList[System.Convert.ToInt32(TableVariables.TaskCat)] == Name)
      {
        return (TableVariables.TaskCat);
      }
      if (TableCommandTextList[System.Convert.ToInt32(TableVariables.Task)] == Name)
      {
        return (TableVariables.Task);
      }
      return (TableVariables.Project);
    }

    /// <summary>
    /// Splits minutes by repeated subtraction of 60. 150 gives 2 hours and 30 minutes, "2:30", and
    /// 59 gives "0:59". Minutes are written without padding, so 125 gives "2:5".
    /// </summary>
    public string TimeInMinutesToHourMinString(int Minutes)
    {
      int hours = 0;
      int RemainingMinutes = Minutes;

      while (RemainingMinutes > 59)
      {
        hours = hours + 1;
        RemainingMinutes = RemainingMinutes - 60;
      }

      Minutes = Minutes - (hours * 60);
        
      return (hours.ToString() + ":" + Minutes.ToString());  

   }

    /// <summary>
    /// A given task id returns a one-element list holding that task. Without a project id, the
    /// caller's list itself is returned, not a copy. Otherwise the tasks of that project are
    /// collected, narrowed to the category when one is given.
    /// </summary>
    public TaskList GetTasks(TaskList Tlist, int Projectid, int TaskCatid, int Taskid)
    {
      TaskList result_Tlist = null;




      result_Tlist = new TaskList();

      if (Taskid != -1)
      {
        result_Tlist.Add(Tlist[GetPositionFromTaskId(Tlist, Taskid)]);
        return (result_Tlist);
      }

      if (Projectid == -1)
      {
        return (Tlist);
      }

      // With a project id, a null list gives an empty result.
      if (Tlist != null)
      {
        for (int i = 0; i < Tlist.Count; i++)
        {
          // The two conditions exclude each other on TaskCatid, so a task is added at most once.
          if (TaskCatid != -1 && Tlist[i].Categoryid == TaskCatid && Tlist[i].Projectid == Projectid)
          {
           
            result_Tlist.Add(Tlist[i]);
            
          }
          if (TaskCatid == -1 && Tlist[i].Projectid == Projectid)
          {
           
            result_Tlist.Add(Tlist[i]);
            
          }
        }
      }


      return (result_Tlist);
    }


    /// <summary>
    /// Excecutre an replace action in Word where the find string is in the Findtext
    /// and the replace string is in the Replacetext
    ///
    /// Match case is true
    /// And the rest of the parameters are standaard (missing)
    /// </summary>
    public bool ExecuteReplace(WordInterop.Find find, object replaceOption, string Findtext, string ReplaceText)
    {
      object matchCase;


      object missing = System.Type.Missing;
      bool result;

      object findText = null;
      object replaceText = null;
      object matchWholeWord = null;
      object matchWildcards = null;
      object matchSoundsLike = null;
      object matchAllWordForms = null;
      object forward = null;
      object format = null;
      object reserved1 = null;
      object reserved2 = null;
      object reserved3 = null;
      object reserved4 = null;
      object reserved5 = null;

      // Every optional Find argument starts as Type.Missing so that Word applies its own default.
      findText = missing;
      replaceText = missing;
      matchWholeWord = missing;
      matchWildcards = missing;
      matchSoundsLike = missing;
      matchAllWordForms = missing;
      forward = missing;
      format = missing;
      reserved1 = missing;
      reserved2 = missing;
      reserved3 = missing;
      reserved4 = missing;
      reserved5 = missing;

      findText = Findtext;
      replaceText = ReplaceText;

      // Placeholders match case-sensitively, so "#TaskName#" in a template is not replaced by the
      // "taskname" command.
      matchCase = true;

      // The arguments are positional in Word's Execute order. replaceOption goes into the Replace
      // slot after ReplaceWith.
      result = find.Execute(findText, matchCase, matchWholeWord, matchWildcards, matchSoundsLike, matchAllWordForms,
                                  forward, reserved1, format, replaceText, replaceOption,
                                  reserved2, reserved3, reserved4, reserved5);

      // Word's Find.Execute returns true when the text was found.
      return (result);
    }


    public bool ExecuteReplace(WordInterop.Find find, string Findtext, string ReplaceText)
    {
      // Uses wdReplaceAll, so one call replaces every match that Word's search reaches.
      return (ExecuteReplace(find, WordInterop.WdReplace.wdReplaceAll, Findtext, ReplaceText));
    }

    public string GetText(StandardVariables StandardVariable,
                                     int ClientPos, int ProjPos, int TaskCatPos, int TaskPos,
                                     ClientList CList, ProjectList Plist, TaskList Tlist)
    {


      // When only a task is known, its project and category positions are looked up from the
      // task's ids.
      if (ProjPos == -1 && TaskPos != -1)
      {
        ProjPos = GetPositionFromProjectId(Plist, Tlist[TaskPos].Projectid);
        TaskCatPos = GetPositionFromTaskCatId(Plist, ProjPos, Tlist[TaskPos].Categoryid);
      }

      // When a project is known, the client is the first one that lists it. This lets a task-table
      // row still render its client's company name.
      if (ClientPos == -1 && ProjPos != -1)
      {
        ClientPos = GetClientPositionFromProjectid(CList, Plist[ProjPos].id);
      }

      // Missing context gives a visible marker, such as "*Task does not exist*", in the document
      // instead of an exception.
      switch (StandardVariable)
      {

        case StandardVariables.TotalTimeSpend:

          // Formatted as hours and minutes, for example 420 minutes as "7:0".
          return (TimeInMinutesToHourMinString(TotalMinTime));

        case StandardVariables.CurrentDate:
           // Rendered with DateNotation at the moment the document is filled.
           return (new PrememberDateTime(DateTime.Now).ToString(DateNotation));

        case StandardVariables.StartDate:

          if (StartDate == null)
          {
            return ("0");
          }

          return (this.StartDate.ToString(DateNotation));

        case StandardVariables.EndDate:

          if (EndDate == null)
          {
            return ("0");
          }

          return (this.EndDate.ToString(DateNotation));

        case StandardVariables.ProjectName:
          if (ProjPos == -1)
          {
            return ("*Project does not exist*");
          }

          return (Plist[ProjPos].Name);

        case StandardVariables.ProjectID:

          if (ProjPos == -1)
          {
            return ("*Project does not exist*");
          }

          return (Plist[ProjPos].id.ToString());

        // This case and the other time-spent ones break out of the switch and end in "*Invalid
        // Command*". The totals are served through the custom properties named in the fields at
        // the top of the class.
        case StandardVariables.ProjectTimeSpend:

          break;

        case StandardVariables.TaskCatName:

          if (ProjPos == -1)
          {
            return ("*Project does not exist*");
          }

          if (TaskCatPos == -1)
          {
            return ("*Task cat does not exist*");
          }

          return (Plist[ProjPos].TCL[TaskCatPos].Name);

        case StandardVariables.TaskCatID:
          if (ProjPos == -1)
          {
            return ("*Project does not exist*");
          }

          if (TaskCatPos == -1)
          {
            return ("*Task cat does not exist*");
          }

          return (Plist[ProjPos].TCL[TaskCatPos].id.ToString());


        case StandardVariables.TaskCatTimespend:

          break;
        case StandardVariables.TaskName:

          if (TaskPos == -1)
          {
            return ("*Task does not exist*");
          }

          return (Tlist[TaskPos].Title);

        case StandardVariables.TaskID:

          if (TaskPos == -1)
          {
            return ("*Task does not exist*");
          }

          return (Tlist[TaskPos].id.ToString());

        case StandardVariables.TaskStartDateTime:

          if (TaskPos == -1)
          {
            return ("*Task does not exist*");
          }

          // Task start and end are rendered with both DateNotation and TimeNotation.
          return (Tlist[TaskPos].StartDateTime.ToString(DateNotation, TimeNotation));

        case StandardVariables.TaskEndDateTime:

          if (TaskPos == -1)
          {
            return ("*Task does not exist*");
          }

          return (Tlist[TaskPos].EndDateTime.ToString(DateNotation, TimeNotation));

        case StandardVariables.TaskTimeSpend:
          break;
        case StandardVariables.TaskDescription:

          if (TaskPos == -1)
          {
            return ("*Task does not exist*");
          }

          return (Tlist[TaskPos].Description);

        case StandardVariables.ClientCompanyName:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].CompanyName);

        case StandardVariables.ClientContactPerson1givenname:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].ContactPerson1givenname);

        case StandardVariables.ClientContactPerson1surname:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].ContactPerson1surname);

        case StandardVariables.ClientContactPersonGender:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          // Enum.GetName renders the gender as the member name of GenderTypes; a value matching no
          // member gives null.
          return (System.Enum.GetName(typeof(CompanyName1.ProgramName1.Objects.DataStructures.Enums.GenderTypes), CList[ClientPos].ContactPersonGender));

        case StandardVariables.ClientContactPerson1title:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].ContactPerson1title);

        case StandardVariables.ClientStreet:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].Street);

        case StandardVariables.ClientStreetNumber:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].Number);

        case StandardVariables.ClientZipCode:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].ZipCode);

        case StandardVariables.ClientCity:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].City);

        case StandardVariables.ClientState:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].State);

        case StandardVariables.ClientCountry:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].Country);

        case StandardVariables.ClientTelephone:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].Telephone);

        case StandardVariables.ClientID:
          if (ClientPos == -1)
          {
            return ("*Client does not exist*");
          }

          return (CList[ClientPos].id.ToString());

        default:
          break;

      }

      // Reached by the time-spent members and by any value without a case.
      return ("*Invalid Command*");
    }

    /// <summary>
    /// Uses the host's own ClientList, ProjectList and TaskList rather than caller-supplied lists.
    /// </summary>
    public string GetText(StandardVariables StandardVariable,
                                     int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {
      return (GetText(StandardVariable, ClientPos, ProjPos, TaskCatPos, TaskPos,
                                       ClientList, ProjectList, TaskList));
    }

    /// <summary>
    /// A built-in command is resolved by its StandardVariables entry, any other command as a
    /// custom property.
    /// </summary>
    public string GetText(string Command,
                                     int ClientPos, int ProjPos, int TaskCatPos, int TaskPos,
                                     ClientList CList, ProjectList PList, TaskList TList)
    {
      // The search stops before the two delimiter slots, so "#" is never taken as a command. A
      // found index is cast back to StandardVariables, which relies on SetCommandTexts' index
      // mapping.
      int position = Array.IndexOf(CommandTextList, Command, 0, CommandTextList.Length - 2);

      if (position != -1)
      {
        return (GetText((StandardVariables)position, ClientPos, ProjPos, TaskCatPos, TaskPos, CList, PList, TList));
      }

      // Anything else is looked up as a custom property on the task, category, project, client and
      // general lists, in that order.
      return (GetCustomPropertyText(Command, CList, PList, TList, ClientPos, ProjPos, TaskCatPos, TaskPos));
    }


    /// <summary>
    /// Raw counterpart of GetText, used for calculations. Missing context gives "0" instead of a
    /// marker so the expression still parses, and TotalTimeSpend is plain minutes, "420" instead of
    /// "7:0".
    /// </summary>
    public string GetValue(StandardVariables StandardVariable, int Clientpos, int ProjPos, int TaskCatPos, int TaskPos,
                                   ClientList Clist, ProjectList Plist, TaskList Tlist)
    {


      if (ProjPos == -1 && TaskPos != -1)
      {
        ProjPos = GetPositionFromProjectId(Plist, Tlist[TaskPos].Projectid);
        TaskCatPos = GetPositionFromTaskCatId(Plist, ProjPos, Tlist[TaskPos].Categoryid);
      }

      if (Clientpos == -1 && ProjPos != -1)
      {
        Clientpos = GetClientPositionFromProjectid(Clist, Plist[ProjPos].id);
      }


      switch (StandardVariable)
      {

        case StandardVariables.TotalTimeSpend:
          return (TotalMinTime.ToString());

        case StandardVariables.CurrentDate:

          return (new PrememberDateTime(DateTime.Now).ToString(DateNotation));

        case StandardVariables.StartDate:

          if (StartDate == null)
          {
            return ("0");
          }

          return (this.StartDate.ToString(DateNotation));

        case StandardVariables.EndDate:

          if (EndDate == null)
          {
            return ("0");
          }

          return (this.EndDate.ToString(DateNotation));

        case StandardVariables.ProjectName:

          if (ProjPos == -1)
          {
            return ("0");
          }

          return (Plist[ProjPos].Name);

        case StandardVariables.ProjectID:

          if (ProjPos == -1)
          {
            return ("0");
          }

          return (Plist[ProjPos].id.ToString());

        case StandardVariables.ProjectTimeSpend:

          break;

        case StandardVariables.TaskCatName:

          if (ProjPos == -1)
          {
            return ("0");
          }

          if (TaskCatPos == -1)
          {
            return ("0");
          }

          return (Plist[ProjPos].TCL[TaskCatPos].Name);

        case StandardVariables.TaskCatID:

          if (ProjPos == -1)
          {
            return ("0");
          }

          if (TaskCatPos == -1)
          {
            return ("0");
          }

          return (Plist[ProjPos].TCL[TaskCatPos].id.ToString());


        case StandardVariables.TaskCatTimespend:

          break;

        case StandardVariables.TaskName:

          if (TaskPos == -1)
          {
            return ("0");
          }

          return (Tlist[TaskPos].Title);

        case StandardVariables.TaskID:

          if (TaskPos == -1)
          {
            return ("0");
          }

          return (Tlist[TaskPos].id.ToString());

        case StandardVariables.TaskStartDateTime:

          if (TaskPos == -1)
          {
            return ("0");
          }

          return (Tlist[TaskPos].StartDateTime.ToString(DateNotation, TimeNotation));

        case StandardVariables.TaskEndDateTime:

          if (TaskPos == -1)
          {
            return ("0");
          }

          return (Tlist[TaskPos].EndDateTime.ToString(DateNotation, TimeNotation));

        case StandardVariables.TaskTimeSpend:

          break;

        case StandardVariables.TaskDescription:

          if (TaskPos == -1)
          {
            return ("0");
          }

          return (Tlist[TaskPos].Description);

        case StandardVariables.ClientCompanyName:

          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].CompanyName);

        case StandardVariables.ClientContactPerson1givenname:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].ContactPerson1givenname);

        case StandardVariables.ClientContactPerson1surname:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].ContactPerson1surname);

        case StandardVariables.ClientContactPersonGender:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (System.Enum.GetName(typeof(CompanyName1.ProgramName1.Objects.DataStructures.Enums.GenderTypes), Clist[Clientpos].ContactPersonGender));

        case StandardVariables.ClientContactPerson1title:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].ContactPerson1title);

        case StandardVariables.ClientStreet:
          if (Clientpos == -1)
          {
            return ("0");
          }
                                 
          return (Clist[Clientpos].Street);

        case StandardVariables.ClientStreetNumber:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].Number);

        case StandardVariables.ClientZipCode:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].ZipCode);

        case StandardVariables.ClientCity:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].City);

        case StandardVariables.ClientState:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].State);

        case StandardVariables.ClientCountry:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].Country);

        case StandardVariables.ClientTelephone:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].Telephone);

        case StandardVariables.ClientID:
          if (Clientpos == -1)
          {
            return ("0");
          }

          return (Clist[Clientpos].id.ToString());

        default:
          break;

      }

      return ("0");
    }

    #endregion
    #region insert functions

    /// <summary>
    /// Replaces placeholders in the active document in six passes. The first covers all standard
    /// commands. The next four cover the commands of the selected project's, category's, task's and
    /// client's CPL lists, and the last the general properties. Each pass calls GetText with the
    /// same positions, so the text comes from GetText's precedence (task, category, project,
    /// client, general), not from the list being iterated.
    /// </summary>
    public void InsertVariables(WordInterop.ApplicationClass WordApp, ClientList CList, ProjectList PList, TaskList Tlist
  , int Clientid, int Projectid, int TaskCatid, int Taskid)
    {
      int p;
      int t;
      int task;
      int clientpos;

      System.Array command_texts;

      string BookmarkText =null; 
      string InsertText = null;

      p = GetPositionFromProjectId(PList, Projectid);
      t = GetPositionFromTaskCatId(PList, p, TaskCatid);

      task = GetPositionFromTaskId(Tlist, Taskid);

      clientpos = GetPositionFromClientId(CList, Clientid);

      // Every StandardVariables member is replaced, so a placeholder for context that was not
      // selected becomes a "does not exist" marker. In the overview, with all ids -1, that applies
      // to each project, category, task and client placeholder.
      command_texts = System.Enum.GetValues(typeof(StandardVariables));

      for (int text = 0; text < command_texts.Length; text++)
      {
        // Builds "#name#" from the delimiter slots at the end of CommandTextList.
        BookmarkText = CommandTextList[CommandTextList.Length - 2] + CommandTextList[text] + CommandTextList[CommandTextList.Length - 1];
        // This overload reads the host's own lists, not the CList, PList and Tlist parameters.
        // Export passes those same lists, so the two agree there.
        InsertText = GetText(
          (StandardVariables)text,
          clientpos, p, t, task);

        // Moves the selection to the start of the document before each search, so every
        // replace-all starts at the top whatever the previous search left selected.
        WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);

        ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);


      }


      if (PList != null)
      {
        // Project custom properties are replaced only when a project was selected.
        if (PList.Count >= p - 1 && p != -1)
        {

          if (PList[p].CPL != null)
          {
            for (int i = 0; i < PList[p].CPL.Count; i++)
            {

              BookmarkText = CommandTextList[CommandTextList.Length - 2]
                           + PList[p].CPL[i].Command
                           + CommandTextList[CommandTextList.Length - 1];

              InsertText = GetText(PList[p].CPL[i].Command, clientpos, p, t, task, CList, PList, Tlist);

              WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);


              ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);

            }
          }


          // Category properties need both the project and the category to be resolved.
          if (PList[p].TCL != null && PList[p].TCL.Count >= t - 1 && t != -1)
          {
            for (int i = 0; i < PList[p].TCL[t].CPL.Count; i++)
            {

              BookmarkText = CommandTextList[CommandTextList.Length - 2]
                           + PList[p].TCL[t].CPL[i].Command
                           + CommandTextList[CommandTextList.Length - 1];

              InsertText = GetText(PList[p].TCL[t].CPL[i].Command, clientpos, p, t, task, CList, PList, Tlist);

              WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);


              ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);

            }
          }

        }

      }


      if (Tlist != null)
      {
        // Task properties need a resolved task. The exports in this class pass Taskid -1, so they
        // skip this pass.
        if (Tlist.Count >= task - 1 && task != -1)
        {

          for (int i = 0; i < Tlist[task].CPL.Count; i++)
          {

            BookmarkText = CommandTextList[CommandTextList.Length - 2]
                         + Tlist[task].CPL[i].Command
                         + CommandTextList[CommandTextList.Length - 1];

            InsertText = GetText(Tlist[task].CPL[i].Command, clientpos, p, t, task, CList, PList, Tlist);

            WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);


            ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);

          }

        }

      }

      if (CList != null)
      {
        // Client properties are replaced only when Clientid itself was given; a client derived
        // from a project does not trigger this pass.
        if (CList.Count >= clientpos - 1 && clientpos != -1)
        {


          for (int i = 0; i < CList[clientpos].CPL.Count; i++)
          {
            BookmarkText = CommandTextList[CommandTextList.Length - 2]
                         + CList[clientpos].CPL[i].Command
                         + CommandTextList[CommandTextList.Length - 1];

            InsertText = GetText(CList[clientpos].CPL[i].Command, clientpos, p, t, task, CList, PList, Tlist);

            WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);


            ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);

          }
        }
      }

      // The general properties are replaced in every document, including the overview.
      if (GeneralCustomProperties != null)
      {
        for (int i = 0; i < GeneralCustomProperties.Count; i++)
        {
          BookmarkText = CommandTextList[CommandTextList.Length - 2]
                       + GeneralCustomProperties[i].Command
                       + CommandTextList[CommandTextList.Length - 1];

          InsertText = GetText(GeneralCustomProperties[i].Command, clientpos, p, t, task, CList, PList, Tlist);

          WordApp.Selection.HomeKey(WordInterop.WdUnits.wdStory, WordInterop.WdMovementType.wdMove);


          ExecuteReplace(WordApp.Selection.Find, BookmarkText, InsertText);

        }

      }
    }

    
    #endregion
    #region Export Functions

    /// <summary>
    /// Opens the template, fills placeholders and tables for all data with every id -1, and saves
    /// the result as ExportFilename. The template stays unchanged, because the document is saved
    /// under the new name and then closed without saving.
    /// </summary>
    public void ExportAsOverview(WordInterop.ApplicationClass WordApplication, string TemplateFilename, string ExportFilename,
    ClientList CList, ProjectList PList, TaskList Tlist
    , TableProperties ClientTableProperties,
   TableProperties ProjectTableProperties,
   TableProperties TaskCatTableProperties,
   TableProperties TaskTableProperties)
    {

      WordInterop.Document worddoc;

      object missing = System.Type.Missing;

      object inputfilename;
      object savefilename;

      object read_only = false;
      object save_changes = WordInterop.WdSaveOptions.wdDoNotSaveChanges;



      try
      {
        // Checked here so a missing template is caught before Word tries to open it; its message
        // is then replaced by the fixed one below.
        if (DoesFileExists(TemplateFilename) == false)
        {
          throw new Exception("Template File does not exists");
        }

        inputfilename = TemplateFilename;

        // read_only false opens the document editable, so the replacements and tables can be made
        // before SaveAs.
        worddoc = WordApplication.Documents.Open(ref inputfilename,
          ref missing, ref read_only, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing);
      }
      catch (Exception)
      {
        // Any open failure is rethrown with a fixed message. Because this catch always throws,
        // worddoc is known to be assigned in the blocks below.
        throw new Exception("Failed to load document");
      }

      try
      {
        // Placeholders are replaced before any table exists, so text written into table cells is
        // never scanned for "#command#".
        InsertVariables(WordApplication, CList, PList, Tlist, -1, -1, -1, -1);
        InsertTables(WordApplication, worddoc, CList, PList, Tlist,
                             ClientTableProperties, ProjectTableProperties,
                             TaskCatTableProperties, TaskTableProperties);

        savefilename = ExportFilename;

        worddoc.SaveAs(ref savefilename, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing);
      }
      catch (Exception)
      {

        // Errors from filling or saving all surface as this one message.
        throw new Exception("Failed to save document");

      }
      finally
      {
        // Closed unsaved, whether SaveAs wrote the document or failed, so none stay open in Word.
        worddoc.Close(ref save_changes, ref missing, ref missing);
      }


    }

    /// <summary>
    /// Fills the document for one project and one category. With Taskid -1, the task table lists
    /// the tasks of that project and category.
    /// </summary>
    public void ExportAsTaskCategory(WordInterop.ApplicationClass WordApplication, string TemplateFilename, string ExportFilename,
      ClientList CList, ProjectList PList, TaskList Tlist, int Clientid, int Projectid, int TaskCatid
      , TableProperties ClientTableProperties,
   TableProperties ProjectTableProperties,
   TableProperties TaskCatTableProperties,
   TableProperties TaskTableProperties)
    {

      WordInterop.Document worddoc;

      object missing = System.Type.Missing;

      object inputfilename;
      object savefilename;

      object read_only = false;
      object save_changes = WordInterop.WdSaveOptions.wdDoNotSaveChanges;



      try
      {
        if (DoesFileExists(TemplateFilename) == false)
        {
          throw new Exception("Template File does not exists");
        }

        inputfilename = TemplateFilename;

        worddoc = WordApplication.Documents.Open(ref inputfilename,
          ref missing, ref read_only, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing);
      }
      catch (Exception)
      {
        throw new Exception("Failed to load document");
      }

      try
      {
        // Clientid is -1 when called from ExportAsTaskCategorys, so the client-properties pass is
        // skipped and standard client placeholders come from the project's client.
        InsertVariables(WordApplication, CList, PList, Tlist, Clientid, Projectid, TaskCatid, -1);
        InsertTables(WordApplication, worddoc, CList, PList, Tlist, Clientid, Projectid, TaskCatid,
                              ClientTableProperties, ProjectTableProperties,
                              TaskCatTableProperties, TaskTableProperties);

        savefilename = ExportFilename;

        worddoc.SaveAs(ref savefilename, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing);
      }
      catch (Exception)
      {

        throw new Exception("Failed to save document");

      }
      finally
      {
        // Closed without saving in every case, so the template file is not written back.
        worddoc.Close(ref save_changes, ref missing, ref missing);
      }


    }

    /// <summary>
    /// Same flow for one project: the task table lists that project's tasks and the category table
    /// its categories.
    /// </summary>
    public void ExportAsProject(WordInterop.ApplicationClass WordApplication, string TemplateFilename, string ExportFilename,
      ClientList CList, ProjectList PList, TaskList Tlist, int Clientid, int Projectid
      , TableProperties ClientTableProperties,
   TableProperties ProjectTableProperties,
   TableProperties TaskCatTableProperties,
   TableProperties TaskTableProperties)
    {

      WordInterop.Document worddoc;

      object missing = System.Type.Missing;

      object inputfilename;
      object savefilename;

      object read_only = false;
      object save_changes = WordInterop.WdSaveOptions.wdDoNotSaveChanges;



      try
      {
        if (DoesFileExists(TemplateFilename) == false)
        {
          throw new Exception("Template File does not exists");
        }

        inputfilename = TemplateFilename;

        worddoc = WordApplication.Documents.Open(ref inputfilename,
          ref missing, ref read_only, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing);
      }
      catch (Exception)
      {
        throw new Exception("Failed to load document");
      }

      try
      {
        InsertVariables(WordApplication, CList, PList, Tlist, Clientid, Projectid, -1, -1);
        InsertTables(WordApplication, worddoc, CList, PList, Tlist, Clientid, Projectid,
                             ClientTableProperties, ProjectTableProperties,
                             TaskCatTableProperties, TaskTableProperties);

        savefilename = ExportFilename;

        worddoc.SaveAs(ref savefilename, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing);
      }
      catch (Exception)
      {

        throw new Exception("Failed to save document");

      }
      finally
      {
        worddoc.Close(ref save_changes, ref missing, ref missing);
      }


    }

    /// <summary>
    /// Same flow for one client. With Projectid -1, GetTasks returns the whole task list, while the
    /// project and category tables show only the client's projects.
    /// </summary>
    public void ExportAsClient(WordInterop.ApplicationClass WordApplication, string TemplateFilename, string ExportFilename,
      ClientList CList, ProjectList PList, TaskList Tlist, int Clientid
    , TableProperties ClientTableProperties,
      TableProperties ProjectTableProperties,
      TableProperties TaskCatTableProperties,
      TableProperties TaskTableProperties)
    {

      WordInterop.Document worddoc;

      object missing = System.Type.Missing;

      object inputfilename;
      object savefilename;

      object read_only = false;
      object save_changes = WordInterop.WdSaveOptions.wdDoNotSaveChanges;



      try
      {
        if (DoesFileExists(TemplateFilename) == false)
        {
          throw new Exception("Template File does not exists");
        }

        inputfilename = TemplateFilename;

        worddoc = WordApplication.Documents.Open(ref inputfilename,
          ref missing, ref read_only, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing, ref missing, ref missing, ref missing, ref missing,
        ref missing);
      }
      catch (Exception)
      {
        throw new Exception("Failed to load document");
      }

      try
      {
        InsertVariables(WordApplication, CList, PList, Tlist, Clientid, -1, -1, -1);
        InsertTables(WordApplication, worddoc, CList, PList, Tlist,
          Clientid, -1, ClientTableProperties, ProjectTableProperties,
                              TaskCatTableProperties, TaskTableProperties);

        savefilename = ExportFilename;

        worddoc.SaveAs(ref savefilename, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing, ref missing, ref missing, ref missing,
                                           ref missing, ref missing);
      }
      catch (Exception)
      {

        throw new Exception("Failed to save document");

      }
      finally
      {
        worddoc.Close(ref save_changes, ref missing, ref missing);
      }




    }

    /// <summary>
    /// Builds one Word table at each bookmark whose name is a table command. The ids are resolved
    /// to positions once. adder is the row offset: 1 when a title row holds the column names, 0
    /// otherwise. adder3 counts category rows across projects, and adder2 is the running row while
    /// filling them.
    /// </summary>
    public void InsertTables(WordInterop.ApplicationClass WordApp,
                            WordInterop.Document Doc,
                            ClientList CList, ProjectList PList, TaskList Tlist,
                            int Clientid, int Projectid, int TaskCatid, int Taskid,
                            TableProperties ClientTableProperties,
                            TableProperties ProjectTableProperties,
                            TableProperties TaskCatTableProperties,
                            TableProperties TaskTableProperties)
    {
      int p;
      int t;
      int task;
      int cl;
      WordInterop.Table worddoctable;

      int adder;

      int adder2;
      int adder3;


      TableVariables WordTableVar;

      TaskList SelectedTlist = null;

      object missing = System.Type.Missing;

      object bookMarkUnit;
      object bookMarkNameObj;

      object oAutoFitBehavior;



      p = GetPositionFromProjectId(PList, Projectid);

      t = GetPositionFromTaskCatId(PList, p, TaskCatid);

      task = GetPositionFromTaskId(Tlist, Taskid);
      cl = GetPositionFromClientId(CList, Clientid);

      adder = 0;
      adder3 = 0;
      adder2 = 0;
      // Fixed column widths: Word does not resize the table to fit its content.
      oAutoFitBehavior = WordInterop.WdAutoFitBehavior.wdAutoFitFixed;

      // The same task selection serves every task table in the document.
      SelectedTlist = GetTasks(Tlist, Projectid, TaskCatid, Taskid);

      foreach (WordInterop.Bookmark b in Doc.Bookmarks)
      {
        // Bookmarks with other names are left alone.
        if (IsBookmarkTextaValidTableCommand(b.Name) == true)
        {
          bookMarkUnit = WordInterop.WdGoToItem.wdGoToBookmark;
          bookMarkNameObj = b.Name;

          // The client's project and category tables walk p over its projects, so each table
          // starts again from the selected project.
          p = GetPositionFromProjectId(PList, Projectid);

          // Moves the selection to the bookmark; the new table is added at the selection's range.
          WordApp.Selection.GoTo(What: bookMarkUnit, Name: bookMarkNameObj);


          WordTableVar = GetTableVariables(b.Name);

          switch (WordTableVar)
          {
            case TableVariables.Client:

              // No table is built when CList is null or no columns are configured.
              if (CList != null && ClientTableProperties.UsedPropertiesCommands.Count != 0)
              {

                if (ClientTableProperties.TitleVisible == true)
                {
                  // One row per client in CList, plus one title row when shown.
                  worddoctable = Doc.Tables.Add(
                                          WordApp.Selection.Range,
                                          NumRows: (CList.Count + 1),
                                          NumColumns: (ClientTableProperties.UsedPropertiesCommands.Count),
                                          DefaultTableBehavior: missing,
                                          AutoFitBehavior: oAutoFitBehavior);

                  adder = 1;

                  for (int i = 0; i < ClientTableProperties.UsedPropertiesCommands.Count; i++)
                  {
                    // Title cells take each column's Name, while data cells below are filled from
                    // its Command.
                    worddoctable.Cell(1, i + 1).Range.Text = ClientTableProperties.UsedPropertiesCommands[i].Name;
                  }
                }
                else
                {
                  worddoctable = Doc.Tables.Add(
                                        WordApp.Selection.Range,
                                        NumRows: (CList.Count),
                                        NumColumns: (ClientTableProperties.UsedPropertiesCommands.Count),
                                        DefaultTableBehavior: missing,
                                        AutoFitBehavior: oAutoFitBehavior);

                  adder = 0;
                }

                for (int i = 0; i < CList.Count; i++)
                {
                  for (int j = 0; j < ClientTableProperties.UsedPropertiesCommands.Count; j++)
                  {
                    // Data goes in row i + 1 + adder, so with a title row the first client fills
                    // row 2. Only ClientPos is given, so standard project and task columns show
                    // their "does not exist" markers.
                    worddoctable.Cell(i + 1 + adder, j + 1).Range.Text =
                                  GetText(ClientTableProperties.UsedPropertiesCommands[j].Command, i, -1, -1, -1, CList, PList, SelectedTlist);
                  }
                }


              }

              break;

            case TableVariables.Project:


              if (PList != null && ProjectTableProperties.UsedPropertiesCommands.Count != 0)
              {

                if (ProjectTableProperties.TitleVisible == true)
                {
                  // The table always has one row per project in PList, even when only a client's
                  // projects are filled in below.
                  worddoctable = Doc.Tables.Add(
                                          WordApp.Selection.Range,
                                          NumRows: (PList.Count + 1),
                                          NumColumns: (ProjectTableProperties.UsedPropertiesCommands.Count),
                                          DefaultTableBehavior: missing,
                                          AutoFitBehavior: oAutoFitBehavior);

                  adder = 1;

                  for (int i = 0; i < ProjectTableProperties.UsedPropertiesCommands.Count; i++)
                  {
                    worddoctable.Cell(1, i + 1).Range.Text = ProjectTableProperties.UsedPropertiesCommands[i].Name;
                  }
                }
                else
                {
                  worddoctable = Doc.Tables.Add(
                                          WordApp.Selection.Range,
                                          NumRows: (PList.Count),
                                          NumColumns: (ProjectTableProperties.UsedPropertiesCommands.Count),
                                          DefaultTableBehavior: missing,
                                          AutoFitBehavior: oAutoFitBehavior);


                  adder = 0;
                }


                // Without a client every project gets a row. Passing cl as -1 lets GetText find
                // each project's client.
                if (Clientid == -1)
                {
                  for (int i = 0; i < PList.Count; i++)
                  {
                    for (int j = 0; j < ProjectTableProperties.UsedPropertiesCommands.Count; j++)
                    {
                      worddoctable.Cell(i + 1 + adder, j + 1).Range.Text =
                                                                   GetText(ProjectTableProperties.UsedPropertiesCommands[j].Command, cl, i, -1, -1, CList, PList, SelectedTlist);
                    }
                  }
                }
                else if (cl != -1)
                {
                  // Only the client's projects are written, each at the row of its place in
                  // ProjectIdList; an id missing from PList leaves its row empty.
                  for (int i = 0; i < CList[cl].ProjectIdList.Count; i++)
                  {
                    p = GetPositionFromProjectId(PList, CList[cl].ProjectIdList[i]);

                    if (p != -1)
                    {
                      for (int j = 0; j < ProjectTableProperties.UsedPropertiesCommands.Count; j++)
                      {
                        worddoctable.Cell(i + 1 + adder, j + 1).Range.Text =
                                                                      GetText(ProjectTableProperties.UsedPropertiesCommands[j].Command, cl, p, -1, -1,
                                                                                      CList, PList, SelectedTlist);
                      }

                    }
                  }

                }
              }

              break;

            case TableVariables.TaskCat:


              if (PList != null && TaskCatTableProperties.UsedPropertiesCommands.Count != 0)
              {
                // With a selected project only its categories are listed. Otherwise the categories
                // of all projects, or of the client's projects, are written one after another.
                if (p != -1)
                {

                  if (TaskCatTableProperties.TitleVisible == true)
                  {
                    worddoctable = Doc.Tables.Add(
                                          WordApp.Selection.Range,
                                          NumRows: (PList[p].TCL.Count + 1),
                                          NumColumns: (TaskCatTableProperties.UsedPropertiesCommands.Count),
                                          DefaultTableBehavior: missing,
                                          AutoFitBehavior: oAutoFitBehavior);

                    adder = 1;

                    for (int i = 0; i < TaskCatTableProperties.UsedPropertiesCommands.Count; i++)
                    {
                      worddoctable.Cell(1, i + 1).Range.Text = TaskCatTableProperties.UsedPropertiesCommands[i].Name;
                    }
                  }
                  else
                  {

                    worddoctable = Doc.Tables.Add(
                           WordApp.Selection.Range,
                            NumRows: (PList[p].TCL.Count),
                           NumColumns: (TaskCatTableProperties.UsedPropertiesCommands.Count),
                         DefaultTableBehavior: missing,
                         AutoFitBehavior: oAutoFitBehavior);

                    adder = 0;
                  }


                  for (int i = 0; i < PList[p].TCL.Count; i++)
                  {
                    for (int j = 0; j < TaskCatTableProperties.UsedPropertiesCommands.Count; j++)
                    {
                      worddoctable.Cell(i + 1 + adder, j + 1).Range.Text =
                                                                    GetText(TaskCatTableProperties.UsedPropertiesCommands[j].Command, cl, p, i, -1, CList, PList, SelectedTlist);
                    }
                  }
                }
                else
                {
                  // Counts the categories across all projects: projects with 3 and 2 categories
                  // give 5 rows, or 6 with a title row.
                  adder3 = 0;

                  for (int i = 0; i < PList.Count; i++)
                  {
                    for (int j = 0; j < PList[i].TCL.Count; j++)
                    {
                      adder3 = adder3 + 1;
                    }
                  }

                  if (TaskCatTableProperties.TitleVisible == true)
                  {
                    worddoctable = Doc.Tables.Add(
                                          WordApp.Selection.Range,
                                          NumRows: (adder3 + 1),
                                          NumColumns: (TaskCatTableProperties.UsedPropertiesCommands.Count),
                                          DefaultTableBehavior: missing,
                                          AutoFitBehavior: oAutoFitBehavior);

                    adder = 1;

                    for (int i = 0; i < TaskCatTableProperties.UsedPropertiesCommands.Count; i++)
                    {
                      worddoctable.Cell(1, i + 1).Range.Text = TaskCatTableProperties.UsedPropertiesCommands[i].Name;
                    }
                  }
                  else
                  {
                    worddoctable = Doc.Tables.Add(
                      WordApp.Selection.Range,
                        NumRows: (adder3),
                      NumColumns: (TaskCatTableProperties.UsedPropertiesCommands.Count),
                      DefaultTableBehavior: missing,
                      AutoFitBehavior: oAutoFitBehavior);

                    adder = 0;
                  }


                  // adder2 restarts at 0 so rows count from the first data row of this table.
                  adder2 = 0;

                  if (Clientid == -1)
                  {
                    for (int i = 0; i < PList.Count; i++)
                    {
                      for (int j = 0; j < PList[i].TCL.Count; j++)
                      {
                        for (int k = 0; k < TaskCatTableProperties.UsedPropertiesCommands.Count; k++)
                        {
                          // The row is adder + 1 + adder2, so with a title row the third category
                          // overall lands in row 4.
                          worddoctable.Cell(adder + 1 + adder2, k + 1).Range.Text =
                                                                        GetText(TaskCatTableProperties.UsedPropertiesCommands[k].Command, cl, i, j, -1, CList, PList, SelectedTlist);
                        }
                        adder2 = adder2 + 1;
                      }
                    }
                  }
                  else if (cl != -1)
                  {
                    // For a client the table is still sized for all categories, and only the rows
                    // of the client's projects' categories are filled.
                    for (int i = 0; i < CList[cl].ProjectIdList.Count; i++)
                    {

                      p = GetPositionFromProjectId(PList, CList[cl].ProjectIdList[i]);
                             

                      if (p != -1)
                      {
                        for (int j = 0; j < PList[p].TCL.Count; j++)
                        {
                          for (int k = 0; k < TaskCatTableProperties.UsedPropertiesCommands.Count; k++)
                          {
                            worddoctable.Cell(adder + 1 + adder2, k + 1).Range.Text = GetText(TaskCatTableProperties.UsedPropertiesCommands[k].Command, cl, p, j, -1, CList, PList, SelectedTlist);
                          }

                          adder2 = adder2 + 1;
                        }
                      }
                    }
                  }
                }
              }
              break;

            case TableVariables.Task:

              // One row per task of SelectedTlist. TaskPos i indexes SelectedTlist, which is why
              // that list is passed as the task list instead of Tlist.
              if (Tlist != null && TaskTableProperties.UsedPropertiesCommands.Count != 0)
              {
                if (TaskTableProperties.TitleVisible == true)
                {
                  worddoctable = Doc.Tables.Add(
                  WordApp.Selection.Range,
                  NumRows: (SelectedTlist.Count + 1),
                  NumColumns: (TaskTableProperties.UsedPropertiesCommands.Count),
                  DefaultTableBehavior: missing,
                  AutoFitBehavior: oAutoFitBehavior);

                  adder = 1;

                  for (int i = 0; i < TaskTableProperties.UsedPropertiesCommands.Count; i++)
                  {
                    worddoctable.Cell(1, i + 1).Range.Text = TaskTableProperties.UsedPropertiesCommands[i].Name;
                  }

                }
                else
                {
                  worddoctable = Doc.Tables.Add(
                  WordApp.Selection.Range,
                  NumRows: (SelectedTlist.Count),
                  NumColumns: (TaskTableProperties.UsedPropertiesCommands.Count),
                  DefaultTableBehavior: missing,
                  AutoFitBehavior: oAutoFitBehavior);

                  adder = 0;
                }




                for (int i = 0; i < SelectedTlist.Count; i++)
                {
                  for (int j = 0; j < TaskTableProperties.UsedPropertiesCommands.Count; j++)
                  {
                    // When a project is selected, p and t carry it, so project and category
                    // columns show the selection. With p at -1, GetText derives each task's own
                    // project and category.
                    worddoctable.Cell(i + 1 + adder, j + 1).Range.Text =
                      GetText(TaskTableProperties.UsedPropertiesCommands[j].Command, cl, p, t, i, CList, PList, SelectedTlist);
                  }
                }

              }
              break;
          }

          
        }
      }

      if ((SelectedTlist as IDisposable) != null)
        (SelectedTlist as IDisposable).Dispose();

    }

    /// <summary>
    /// Fills Taskid with -1.
    /// </summary>
    public void InsertTables(WordInterop.ApplicationClass WordApp,
                             WordInterop.Document Doc,
                             ClientList CList, ProjectList PList, TaskList Tlist, int Clientid, int Projectid, int TaskCatid,
                             TableProperties ClientTableProperties,
                             TableProperties ProjectTableProperties,
                             TableProperties TaskCatTableProperties,
                             TableProperties TaskTableProperties)
    {


      InsertTables(WordApp, Doc, CList, PList, Tlist, 
                              Clientid, Projectid, TaskCatid, -1,
                              ClientTableProperties, ProjectTableProperties,
                              TaskCatTableProperties, TaskTableProperties);
    }

    /// <summary>
    /// Fills TaskCatid and Taskid with -1.
    /// </summary>
    public void InsertTables(WordInterop.ApplicationClass WordApp,
                             WordInterop.Document Doc,
                             ClientList CList, ProjectList PList, TaskList Tlist, int Clientid, int Projectid,
                             TableProperties ClientTableProperties,
                             TableProperties ProjectTableProperties,
                             TableProperties TaskCatTableProperties,
                             TableProperties TaskTableProperties)
    {

      InsertTables(WordApp, Doc, CList, PList, Tlist,
                              Clientid, Projectid, -1, -1,
                              ClientTableProperties, ProjectTableProperties,
                              TaskCatTableProperties, TaskTableProperties);

    }

    /// <summary>
    /// All ids -1: every table covers all clients, projects, categories and tasks.
    /// </summary>
    public void InsertTables(WordInterop.ApplicationClass WordApp,
                             WordInterop.Document Doc,
                             ClientList CList, ProjectList PList, TaskList Tlist,
                             TableProperties ClientTableProperties,
                             TableProperties ProjectTableProperties,
                             TableProperties TaskCatTableProperties,
                             TableProperties TaskTableProperties)
    {
      InsertTables(WordApp, Doc, CList, PList, Tlist,
                             -1, -1, -1, -1,
                             ClientTableProperties, ProjectTableProperties,
                             TaskCatTableProperties, TaskTableProperties);

    }
    #endregion

    #region Text and Values functions

    public string GetValueFromCalculation(string Value, ClientList Clist, ProjectList Plist, TaskList Tlist
                                          ,int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {
      // The result is returned with default double formatting in the current culture, for example
      // 2.5 for "150/60".
      return (GetCalculationFromText(Value, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos).ToString());

    }

    public string GetValueFromCalculation(string Value, CustomPropertyDisplayString DisplayType, 
                                          ClientList Clist, ProjectList Plist, TaskList Tlist
                                          , int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {
      // The computed number is formatted through CustomProperty.ConvertToDisplayValue using the
      // property's display type.
      return (CustomProperty.ConvertToDisplayValue(DisplayType,GetCalculationFromText(Value, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos)));
    }

    /// <summary>
    /// Evaluates arithmetic (numbers, + - * /, parentheses) whose operands may be commands written
    /// as in a template, "#command#". Each command is replaced by its raw value first.
    /// </summary>
    public double GetCalculationFromText(string Value, ClientList Clist, ProjectList Plist, TaskList Tlist
                                         , int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {
      // Escaped so the delimiter is matched literally.
      string delimiter = System.Text.RegularExpressions.Regex.Escape(CommandTextList[CommandTextList.Length - 2]);
      string expression = "";
      string command;
      int position;
      int last = 0;

      // The lazy group stops at the next "#", so "#a#+#b#" yields the commands a and b rather than
      // one command spanning "a#+#b".
      foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(Value, delimiter + "(.*?)" + delimiter))
      {
        command = match.Groups[1].Value;
        position = Array.IndexOf(CommandTextList, command, 0, CommandTextList.Length - 2);
        // Text between placeholders, such as operators and numbers, is copied unchanged.
        expression += Value.Substring(last, match.Index - last);

        if (position != -1)
        {
          // Standard commands contribute their raw GetValue text.
          expression += GetValue((StandardVariables)position, ClientPos, ProjPos, TaskCatPos, TaskPos, Clist, Plist, Tlist);
        }
        else
        {
          // Other commands take the first custom property found by GetPropertyValue, or "0" if
          // there is none. For example, "#tasktimespend#/60" with a stored "150" becomes "150/60".
          expression += GetPropertyValue(command, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos);
        }
        last = match.Index + match.Length;
      }
      // Appends whatever follows the last placeholder.
      expression += Value.Substring(last);

      // DataTable.Compute evaluates the arithmetic, so "150/60" gives 2.5. A substitution that is
      // not numeric, such as a name, makes Compute throw.
      return (System.Convert.ToDouble(new System.Data.DataTable().Compute(expression, "")));
    }

    /// <summary>
    /// String and Calculate properties return their stored Value. AggregatedCalculation evaluates
    /// it, so a formula can reference other properties. Any other type gives "0", and a missing
    /// command gives null.
    /// </summary>
    public string GetCustomPropertyValue(string CommandName, CustomPropertyList CustomPropList,
                                          ClientList Clist, ProjectList Plist, TaskList Tlist,  
                                          int ClientPos, int ProjPos,int TaskCatPos,int TaskPos)
    {
      for (int i = 0; i < CustomPropList.Count; i++)
      {
        if (CommandName == CustomPropList[i].Command)
        {
          switch (CustomPropList[i].CustomPropertyType)
          {
            case CustomPropertyTypes.String:

              return (CustomPropList[i].Value);

            case CustomPropertyTypes.Calculate:

              return (CustomPropList[i].Value);

            case CustomPropertyTypes.AggregatedCalculation:

              return (GetValueFromCalculation(CustomPropList[i].Value, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

            default:

              return ("0");
          }
        }
      }

      return (null);
    }

    /// <summary>
    /// Only AggregatedCalculation is computed and formatted here; every other type is rendered
    /// through the property's own ToString.
    /// </summary>
    public string GetCustomPropertyDisplayValue(string CommandName, CustomPropertyList CustomPropList,ClientList Clist, ProjectList Plist, TaskList Tlist
                                                  , int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {
      for (int i = 0; i < CustomPropList.Count; i++)
      {
        if (CommandName == CustomPropList[i].Command)
        {
          switch (CustomPropList[i].CustomPropertyType)
          {
            case CustomPropertyTypes.AggregatedCalculation: // convert these values after they have been calculated

              return (GetValueFromCalculation(CustomPropList[i].Value, CustomPropList[i].CustomPropertyDisplayString,
                                                    Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

            default:

              break;
          }

          return (CustomPropList[i].ToString());
        }
      }

      // This text lands in the document when the command is missing from the list.
      return ("prop does not exist");
    }

    

    /// <summary>
    /// Searches the task, category, project, client and then general lists, and the first list
    /// containing the command wins. So a command defined on both a task and its project takes the
    /// task's value. A command missing everywhere gives "0", so a calculation still parses.
    /// </summary>
    public string GetPropertyValue(string CommandName, ClientList Clist, ProjectList Plist, TaskList Tlist
                                   , int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {

      if (TaskPos != -1 && DoesCustomPropertyExists(CommandName, Tlist[TaskPos].CPL) == true)
      {
        return (GetCustomPropertyValue(CommandName, Tlist[TaskPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));
      }
      else if (TaskCatPos != -1 && ProjPos != -1 && DoesCustomPropertyExists(CommandName, Plist[ProjPos].TCL[TaskCatPos].CPL) == true)
      {
        return (GetCustomPropertyValue(CommandName, Plist[ProjPos].TCL[TaskCatPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (ProjPos != -1 && DoesCustomPropertyExists(CommandName, Plist[ProjPos].CPL) == true)
      {
        return (GetCustomPropertyValue(CommandName, Plist[ProjPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (ClientPos != -1 && DoesCustomPropertyExists(CommandName, Clist[ClientPos].CPL) == true)
      {
        return (GetCustomPropertyValue(CommandName, Clist[ClientPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (DoesCustomPropertyExists(CommandName, GeneralCustomProperties) == true)
      {
        return (GetCustomPropertyValue(CommandName, GeneralCustomProperties, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }




      return ("0");
    }






    /// <summary>
    /// Same precedence as GetPropertyValue, but returns display values. A command missing
    /// everywhere becomes the marker text in the document.
    /// </summary>
    public string GetCustomPropertyText(string CommandName, ClientList Clist, ProjectList Plist, TaskList Tlist,
                                                     int ClientPos, int ProjPos, int TaskCatPos, int TaskPos)
    {

      if (TaskPos != -1 && DoesCustomPropertyExists(CommandName, Tlist[TaskPos].CPL) == true)
      {
        return (GetCustomPropertyDisplayValue(CommandName, Tlist[TaskPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));
      }
      else if (TaskCatPos != -1 && ProjPos != -1 && DoesCustomPropertyExists(CommandName, Plist[ProjPos].TCL[TaskCatPos].CPL) == true)
      {
        return (GetCustomPropertyDisplayValue(CommandName, Plist[ProjPos].TCL[TaskCatPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (ProjPos != -1 && DoesCustomPropertyExists(CommandName, Plist[ProjPos].CPL) == true)
      {
        return (GetCustomPropertyDisplayValue(CommandName, Plist[ProjPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (ClientPos != -1 && DoesCustomPropertyExists(CommandName, Clist[ClientPos].CPL) == true)
      {
        return (GetCustomPropertyDisplayValue(CommandName, Clist[ClientPos].CPL, Clist, Plist, Tlist, ClientPos, ProjPos, TaskCatPos, TaskPos));

      }
      else if (DoesCustomPropertyExists(CommandName, GeneralCustomProperties) == true)
      {
        return (GetCustomPropertyDisplayValue(CommandName, GeneralCustomProperties, Clist, Plist, Tlist, ClientPos
                                                         ,ProjPos, TaskCatPos, TaskPos));

      }

      return ("*Custom Prop Does not exist*");
    }

    #endregion

    #region dispose

	        /// <summary>
	        /// The usual dispose pattern: only a call from Dispose runs cleanup, and with disposing
	        /// false nothing is released.
	        /// </summary>
	        protected virtual void Dispose(bool disposing)
	        {
		        if (disposing)
		        {
			        cleanup();
		        }
	        }
	
	
	        /// <summary>
	        /// Sealed, so derived classes extend Dispose(bool) instead. SuppressFinalize skips
	        /// finalization once cleanup has run.
	        /// </summary>
	        public sealed override void Dispose()
	        {
		        Dispose(true);
		        GC.SuppressFinalize(this);
	        }

        #endregion

  }
}
