/*
 * Builds a device command from an XML element that carries its id, name, description, asynchronous
 * flag, category, optional error state and priority, plus input and output parameter blocks, and
 * writes the same shape back through XmlData. The constructor fills private fields through private
 * setters and marks the command valid only when every required attribute and both parameter blocks
 * were found. Callers then read and write parameters by index or by name, on the inputs or on the
 * outputs. The index forms look up the parameter's name and delegate to the name forms, which hand
 * the value to the matching DeviceCommandParameter. Error state can be set or cleared at any time
 * and is carried in the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Valvobex.Cronos.DeviceProtocols.Common
{
    public class DeviceCommand
    {
        /// <summary>
        /// Parses the element in a fixed order and stops at the first missing required piece,
        /// leaving the remaining fields at their defaults. A null element, or a missing id, name,
        /// description, asynchronous or category attribute, returns with IsValid false and empty
        /// parameter lists. Only an element that is read completely, with both parameter blocks
        /// present, reaches SetIsValid(true).
        /// </summary>
        public DeviceCommand(XElement data)
        {
            // The lists are created before any early return, so Inputs and Outputs are non-null on
            // every instance. The name-based lookups rely on this when they enumerate the lists
            // without a null check.
            SetInputs(new List<DeviceCommandParameter>());
            SetOutputs(new List<DeviceCommandParameter>());

            if (data == null)
            {
                //Invalid set of arguments
                return;
            }

            // read id and name
            XAttribute attribute = data.Attribute(XmlNames.DeviceCommandIdXName);
            if (attribute == null)
            {
                //Invalid set of arguments
                return;
            }

            // Convert.ToInt32 throws FormatException for non-numeric text such as "abc" and
            // OverflowException for values beyond Int32 range; neither is caught here, so they
            // escape the constructor.
            SetIdentifier(Convert.ToInt32(attribute.Value));

            attribute = data.Attribute(XmlNames.DeviceCommandNameXName);
            if (attribute == null)
            {
                //Invalid set of arguments
                return;
            }

            SetCommandName(attribute.Value);

            //get description
            attribute = data.Attribute(XmlNames.DeviceCommandDescriptionXName);
            if (attribute == null)
            {
                //Invalid set of arguments
                return;
            }

            SetDescription(attribute.Value);

            //get information on synchronicity
            attribute = data.Attribute(XmlNames.DeviceCommandAsynchronousXName);
            if (attribute == null)
            {
                //Invalid set of arguments
                return;
            }

            // Only the literal "true" in any letter case counts: "TRUE" gives true, while "1" or
            // "yes" give false. This matches the "True"/"False" text that XmlData writes.
            this.Asynchronous = String.Equals(attribute.Value, "true", StringComparison.InvariantCultureIgnoreCase);

            //get command category
            attribute = data.Attribute(XmlNames.DeviceCommandCategoryXName);
            if (attribute == null)
            {
                //Invalid set of arguments
                return;
            }

            SetCategory(attribute.Value);

            //check error status
            attribute = data.Attribute(XmlNames.ErrorXName);
            // The error attribute is optional; when it is absent, Error keeps its default false
            // and ErrorMsg stays null.
            if (attribute != null)
            {
                // The explicit XAttribute-to-bool conversion follows XML Schema boolean rules, so
                // "1" counts as true here, unlike the asynchronous check above, and text such as
                // "yes" throws FormatException.
                Error = (bool)attribute;
                if (Error)
                {
                    // The message is read only when the flag is true, so a message next to
                    // error="false" is ignored.
                    attribute = data.Attribute(XmlNames.ErrorMsgXName);
                    if (attribute != null)
                    {
                        ErrorMsg = attribute.Value;
                    }
                }
            }

            attribute = data.Attribute(XmlNames.DeviceCommandPriorityXName);

            if (attribute != null)
            {
                // Parsing ignores case, so "normal" yields NORMAL, and an unknown name throws
                // ArgumentException out of the constructor. A missing attribute falls back to
                // NORMAL instead of invalidating the command.
                this.Priority =
                    (DeviceCommandPriority) Enum.Parse(typeof (DeviceCommandPriority), attribute.Value, true);
            }
            else
            {
                this.Priority = DeviceCommandPriority.NORMAL;
            }

            // get input parameters
            XElement inputBlock = data.Element(XmlNames.DeviceCommandInputBlockXName);
            // A missing input block ends parsing with no inputs, no outputs read and IsValid
            // false, even when every attribute was present; an empty block passes this check.
            if (inputBlock == null)
            {
                return;
            }

            IEnumerable<XElement> inputBlockParams = inputBlock.Elements(XmlNames.DeviceCommandParameterXName);
            if (inputBlockParams != null)
            {
                foreach (XElement pEntry in inputBlockParams)
                {
                    // Parameters are appended in document order, so list positions follow the XML
                    // order, and those positions are what the index-based accessors use.
                    Inputs.Add(new DeviceCommandParameter(pEntry));
                }
            }

            // get output parameters
            XElement outputBlock = data.Element(XmlNames.DeviceCommandOutputBlockXName);
            // The output block is also required for validity, so a command with no outputs still
            // needs an empty block to be valid.
            if (outputBlock == null)
            {
                return;
            }

            IEnumerable<XElement> outputBlockParams = outputBlock.Elements(XmlNames.DeviceCommandParameterXName);
            if (outputBlockParams != null)
            {
                foreach (XElement pEntry in outputBlockParams)
                {
                    Outputs.Add(new DeviceCommandParameter(pEntry));
                }
            }

            SetIsValid(true);
        }

        /// <summary>
        /// Rebuilds the element from the current state each time it is read. Both parameter blocks
        /// are always written, even when empty, so this output fed back into the constructor passes
        /// the block checks. ErrorMsg is written only when non-null, so after ClearError that
        /// attribute is omitted.
        /// </summary>
        public XElement XmlData
        {
            get
            {
                try
                {
                    XElement element = new XElement(XmlNames.DeviceCommandXName);
                    element.Add(new XAttribute(XmlNames.DeviceCommandIdXName, Identifier.ToString()));
                    element.Add(new XAttribute(XmlNames.DeviceCommandNameXName, CommandName));
                    element.Add(new XAttribute(XmlNames.DeviceCommandDescriptionXName, Description));
                    // Enum.GetName writes the member name, for example NORMAL, which the
                    // constructor parses back case-insensitively.
                    element.Add(new XAttribute(XmlNames.DeviceCommandPriorityXName,
                        Enum.GetName(typeof (DeviceCommandPriority), Priority)));
                    element.Add(new XAttribute(XmlNames.DeviceCommandAsynchronousXName, Asynchronous.ToString()));
                    element.Add(new XAttribute(XmlNames.DeviceCommandCategoryXName, Category));
                    element.Add(new XAttribute(XmlNames.ErrorXName, Error));
                    if (ErrorMsg != null)
                    {
                        element.Add(new XAttribute(XmlNames.ErrorMsgXName, ErrorMsg));
                    }
                    XElement inputElement = new XElement(XmlNames.DeviceCommandInputBlockXName);
                    if (Inputs != null)
                    {
                        foreach (DeviceCommandParameter cParam in Inputs)
                        {
                            inputElement.Add(cParam.XmlData);
                        }
                    }
                    element.Add(inputElement);
                    XElement outputElement = new XElement(XmlNames.DeviceCommandOutputBlockXName);
                    if (Outputs != null)
                    {
                        foreach (DeviceCommandParameter cParam in Outputs)
                        {
                            outputElement.Add(cParam.XmlData);
                        }
                    }
                    element.Add(outputElement);

                    return element;
                }
                catch (Exception e)
                {
                    // Any exception raised while building is rethrown as DeviceCommandException
                    // with the original as the inner exception and this fixed message. Examples
                    // are a null name, description or category, which the XAttribute constructor
                    // rejects, or a failure inside a parameter's XmlData.
                    throw new DeviceCommandException("List parameters are not supported.", e);
                }
            }
        }

        public bool Asynchronous
        {
            get { return mAsynchronous; }
            set { mAsynchronous = value; }
        }

        public DeviceCommandPriority Priority{ get; set; }

        /// <summary>
        /// True only for commands whose constructor read every required attribute and both
        /// parameter blocks; nothing else sets it.
        /// </summary>
        public bool IsValid
        {
            get { return bValid; }
        }

        private void SetIsValid(bool value)
        {
            bValid = value;
        }

        public Int32 Identifier
        {
            get { return nIdentifier; }
        }

        private void SetIdentifier(int value)
        {
            nIdentifier = value;
        }

        public String CommandName
        {
            get { return strName; }
        }

        private void SetCommandName(String value)
        {
            strName = value;
        }

        public String Description
        {
            get { return strDescription; }
        }

        private void SetDescription(String value)
        {
            strDescription = value;
        }

        public String Category
        {
            get { return strCategory; }
        }

        private void SetCategory(String value)
        {
            strCategory = value;
        }

        public bool Error
        {
            get { return error; }
            set { error = value; }
        }

        public string ErrorMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        public List<DeviceCommandParameter> Inputs
        {
            get { return alInput; }
        }

        private void SetInputs(List<DeviceCommandParameter> value)
        {
            alInput = value;
        }

        public List<DeviceCommandParameter> Outputs
        {
            get { return alOutput; }
        }

        private void SetOutputs(List<DeviceCommandParameter> value)
        {
            alOutput = value;
        }

        /// <summary>
        /// Indices refer to positions in Inputs in XML order. An index at or beyond Count returns
        /// false without throwing; with two inputs, index 2 returns false. Otherwise the value is
        /// set by that parameter's name, so when names are duplicated, the first parameter with
        /// that name receives the value.
        /// </summary>
        public bool SetParameterValue(int nParameterIndex, object value)
        {
            return Inputs != null && Inputs.Count > nParameterIndex &&
                   SetParameterValue(Inputs[nParameterIndex].ParameterName, value);
        }

        /// <summary>
        /// Matches by exact, case-sensitive name and returns the first match's SetValue result. An
        /// unknown name throws DeviceCommandException, whereas the index overload returns false for
        /// a bad index.
        /// </summary>
        public bool SetParameterValue(string strParameterName, object value)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.SetValue(value);
                }
            }

            throw new DeviceCommandException("SetParameterValue - command ID " + Identifier + ", command interface is missing parameter '" + strParameterName +
                                             "', can't fulfill request to assign value '" + (value != null ? value.ToString() : "") + "'");
        }

        /// <summary>
        /// Uses the same range rule as the index setter: an index at or beyond Count returns false
        /// and leaves pValue unchanged.
        /// </summary>
        public bool GetParameterValue(int nParameterIndex, ref object pValue)
        {
            if (Inputs == null || Inputs.Count <= nParameterIndex)
            {
                return false;
            }

            return GetParameterValue(Inputs[nParameterIndex].ParameterName, ref pValue);
        }

        /// <summary>
        /// pValue is overwritten with the parameter's Value even when that value is null, and the
        /// method returns true only for a non-null value. So false can mean the parameter exists
        /// but holds no value, while an unknown name throws.
        /// </summary>
        public bool GetParameterValue(string strParameterName, ref object pValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    pValue = cParameter.Value;
                    return pValue != null;
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        /// <summary>
        /// All the typed overloads follow one pattern: the first exact name match passes the ref
        /// target to that parameter's GetValue and returns its result, and an unknown name throws
        /// DeviceCommandException.
        /// </summary>
        public bool GetParameterValue(string strParameterName, ref int nValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref nValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref uint nValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref nValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref decimal dValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref dValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref double dValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref dValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref bool bValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref bValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref string strValue)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref strValue);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetParameterValue(string strParameterName, ref List<object> arValues)
        {
            foreach (DeviceCommandParameter cParameter in Inputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref arValues);
                }
            }

            throw new DeviceCommandException("GetParameterValue - command ID " + this.Identifier +
                                             "', command interface is missing parameter '" + strParameterName +
                                             "'");
        }

        /// <summary>
        /// Resets both error fields; the null message makes XmlData leave out the message
        /// attribute.
        /// </summary>
        public void ClearError()
        {
            Error = false;
            ErrorMsg = null;
        }

        /// <summary>
        /// Sets the flag and the message together, so XmlData then writes both attributes; a null
        /// msg results in only the flag being written.
        /// </summary>
        public void SetError(string msg)
        {
            Error = true;
            ErrorMsg = msg;
        }

        /// <summary>
        /// Works like the input index setter but over Outputs: an out-of-range index returns false,
        /// and otherwise the first output carrying that position's name is set.
        /// </summary>
        public bool SetReturnParameterValue(int nParameterIndex, object value)
        {
            return Outputs != null && Outputs.Count > nParameterIndex &&
                   SetReturnParameterValue(Outputs[nParameterIndex].ParameterName, value);
        }

        /// <summary>
        /// An unknown name throws DeviceCommandException with a message naming the missing
        /// parameter, instead of returning false.
        /// </summary>
        public bool SetReturnParameterValue(string strParameterName, object value)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.SetValue(value);
                }
            }

            throw new DeviceCommandException("Not possible to assign value to parameter - missing parameter '" +
                                             strParameterName);
        }

        /// <summary>
        /// An index at or beyond the count of Outputs returns false and leaves pValue untouched.
        /// </summary>
        public bool GetReturnParameterValue(int nParameterIndex, ref object pValue)
        {
            if (Outputs == null || Outputs.Count <= nParameterIndex)
            {
                return false;
            }

            return GetReturnParameterValue(Outputs[nParameterIndex].ParameterName, ref pValue);
        }

        /// <summary>
        /// As with inputs, pValue receives the output's Value even when it is null, and the result
        /// reports whether that value is non-null.
        /// </summary>
        public bool GetReturnParameterValue(string strParameterName, ref object pValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    pValue = cParameter.Value;
                    return pValue != null;
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing object '" + strParameterName +
                                             "'");
        }

        /// <summary>
        /// The typed return overloads match by exact name over Outputs, return the matching
        /// parameter's GetValue result, and throw DeviceCommandException for unknown names.
        /// </summary>
        public bool GetReturnParameterValue(string strParameterName, ref int nValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref nValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref double dValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref dValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref uint nValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref nValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref decimal dValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref dValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref bool bValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref bValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref string strValue)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref strValue);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        public bool GetReturnParameterValue(string strParameterName, ref List<object> arValues)
        {
            foreach (DeviceCommandParameter cParameter in Outputs)
            {
                if (cParameter.ParameterName == strParameterName)
                {
                    return cParameter.GetValue(ref arValues);
                }
            }

            throw new DeviceCommandException("GetReturnParameterValue - command ID " + this.Identifier +
                                             "', response interface is missing parameter '" + strParameterName +
                                             "'");
        }

        private bool mAsynchronous;
        /// <summary>
        /// Set only by SetIsValid at the end of a complete parse, so it stays false for any element
        /// that stopped parsing early.
        /// </summary>
        private bool bValid;
        private Int32 nIdentifier;

        private String strName;
        private String strDescription;
        private String strCategory;

        private bool error;
        private string errMsg;
        
        /// <summary>
        /// Both lists are created empty in the constructor before any parsing and are only assigned
        /// there, so the lookups never enumerate a null list.
        /// </summary>
        private List<DeviceCommandParameter> alInput;
        private List<DeviceCommandParameter> alOutput;
    }
}
