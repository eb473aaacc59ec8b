/*
 * Supplies a fixed, in-memory set of connected-unit attributes through
 * IConnectedUnitAttributeService, with no network or storage access. One static list is shared by
 * every instance. The first constructor call that finds the list empty fills it with 76 hard-coded
 * entries, and later instances reuse that same list. GetItemsByAssetIdAsync hands back that one
 * list for every request, so what a caller sees depends only on what has been added to or changed
 * in the shared list, never on the asset asked for.
 */
using JALBERIO.Products.Mobile.Navigator.Core.Contracts;
using JALBERIO.Products.Mobile.Navigator.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace JALBERIO.Products.Mobile.Navigator.Storage.Services
{
    /// <summary>
    /// Holds no instance state; all data lives in the static field, so after the first construction
    /// a new instance costs only the emptiness check.
    /// </summary>
    public class ConnectedUnitAttributeServiceMock : IConnectedUnitAttributeService
    {
        /// <summary>
        /// Static, so it outlives any instance and is shared by all of them. Example: constructing
        /// three instances in a row adds 76 items on the first and none on the next two, leaving
        /// Count at 76.
        /// </summary>
        static List<ConnectedUnitAttribute> _items = new List<ConnectedUnitAttribute>();

        public ConnectedUnitAttributeServiceMock()
        {
            // This emptiness check is the only guard against adding the entries twice. If a caller
            // removed some but not all items, Count stays above zero, nothing is reloaded and the
            // list stays partial. If the list was fully cleared, the next construction adds the 76
            // entries again.
            if (_items.Count == 0)
            {
                LoadInitialData();
            }
        }
        /// <summary>
        /// assetId is never read: every call, whatever its value (null included), completes with
        /// the same shared list. There is no await in the body, so the method runs synchronously
        /// and returns an already completed task.
        /// </summary>
        public async Task<List<ConnectedUnitAttribute>> GetItemsByAssetIdAsync(string assetId)
        {
            // The static list itself is returned, not a copy. Anything a caller adds, removes or
            // edits is seen by every later caller and every instance, and emptying it makes the
            // next constructor reload the 76 entries.
            return _items;
        }
        /// <summary>
        /// Appends the entries in ascending order of the last hyphen-separated group of each Id,
        /// and the returned list keeps that order. Each entry sets Id, Name, Description, UnitType
        /// and UnitMeasurement. UnitType names the category, and UnitMeasurement holds the unit
        /// text that goes with it.
        /// </summary>
        static void LoadInitialData()
        {
            // Count attributes pair UnitType "Count" with UnitMeasurement "Count(number)"; the
            // same pairing recurs at every Count entry below.
            _items.Add(new ConnectedUnitAttribute() { Id = "76d6726e-b355-4961-a2b8-03f8f594981e", Name = "UNIT CONTROL SOURCE", Description = "UNIT CONTROL SOURCE", UnitType = "Count", UnitMeasurement = "Count(number)" });
            _items.Add(new ConnectedUnitAttribute() { Id = "0ecbf07d-b41c-427d-99c0-06316f6b10fe", Name = "VSD IP-KW", Description = "VSD INPUT KW", UnitType = "Electrical Demand", UnitMeasurement = "KW" });
            // Current attributes always use "Amps", and Voltage attributes further down always use
            // "Volt".
            _items.Add(new ConnectedUnitAttribute() { Id = "974d10dc-dd62-4755-bb45-07d9db7bf4a6", Name = "VSD PH B-C", Description = "VSD PHASE B OUTPUT CURRENT", UnitType = "Current", UnitMeasurement = "Amps" });
            // Pressure attributes use "psi". Names starting with MANUAL cover pressures, flow
            // rates and one percentage alike, so that prefix does not mark a single UnitType.
            _items.Add(new ConnectedUnitAttribute() { Id = "29553f60-b43c-493d-b692-0856ab8b9bfd", Name = "MANUAL EVAP RETURN PRESSURE", Description = "EVAP LIQ RETURN PRESS", UnitType = "Pressure", UnitMeasurement = "psi" });
            // Percentage attributes all carry "%" as their measurement.
            _items.Add(new ConnectedUnitAttribute() { Id = "edfcae9f-d0e9-47c9-92f7-09a269d0915c", Name = "ANTI-SURG-MIN-PRV-POS", Description = "ANTI SURGE MIN PRV POS", UnitType = "Percentage", UnitMeasurement = "%" });
            // Every Temperature entry in this set uses "degF"; there is no other temperature unit
            // among them.
            _items.Add(new ConnectedUnitAttribute() { Id = "acb1f327-a5f3-4560-aa2b-0c1e92f5e001", Name = "MOT-HOU-T", Description = "MOTOR HOUSING TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            // Status attributes use one of two measurement strings: "0-1" here and "offon" for
            // others such as MOT-STS. Code reading Status values cannot rely on a single unit
            // string.
            _items.Add(new ConnectedUnitAttribute() { Id = "6717726c-5cb0-43b1-86c5-0ca1e4188924", Name = "CONDF-STS", Description = "CND FLOW SWITCH STAT", UnitType = "Status", UnitMeasurement = "0-1" });
            _items.Add(new ConnectedUnitAttribute() { Id = "f2739bb2-8b12-4838-a3e8-1428c5e15d9a", Name = "ACC SYS STRT", Description = "ACCUM SYSTEM STARTS", UnitType = "Count", UnitMeasurement = "Count(number)" });
            _items.Add(new ConnectedUnitAttribute() { Id = "a99a2e7f-97b4-4ec9-b896-14d42ffe9d02", Name = "HG-BV-CMD", Description = "HOT GAS BYPASS VLV CMD", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "2fb39886-0cc4-4daa-9486-15388b0ceb87", Name = "REF-POS", Description = "REFRIGERANT LEVEL POS", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "2302ab31-c4da-420f-8d8f-1570a33de181", Name = "ESAT-T", Description = "EVAP SATURATION TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "941bb491-c0ed-45c1-8d57-176ec0b29b7c", Name = "VSD-RMS -CTL1", Description = "VSD RMS INPUT CURRENT L1", UnitType = "Current", UnitMeasurement = "Amps" });
            _items.Add(new ConnectedUnitAttribute() { Id = "780a7caf-1846-4a90-9ad0-1b0cd3e3d222", Name = "MOT-STS", Description = "COMPR MOTOR STATUS", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "88680e7a-bc53-4693-b2a6-1bb469bdcdc5", Name = "MOT-CV-CMD", Description = "MOTOR COOLING VALVE CMD", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "dce48c58-e17f-4c8c-9f78-2030c1086a56", Name = "COND-P", Description = "CONDENSER PRESSURE", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "01994328-32d1-4e6e-84dc-20877a7151ed", Name = "MBC-LEVI-MODE", Description = "MBC LEVITATION MODE", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "fb0ed2a5-8c1a-48c2-a83e-22363c9ba71a", Name = "CSAT-T", Description = "COND SATURATION TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            // LAND-CONT is the only entry whose UnitType and UnitMeasurement are both "Other".
            _items.Add(new ConnectedUnitAttribute() { Id = "453c744e-9d05-49f7-80b4-247816689a5e", Name = "LAND-CONT", Description = "LANDING COUNTER", UnitType = "Other", UnitMeasurement = "Other" });
            _items.Add(new ConnectedUnitAttribute() { Id = "f7d71f78-7f97-41ac-a8fc-27213fac85a9", Name = "VSD-RMS -CTL2", Description = "VSD RMS INPUT CURRENT L2", UnitType = "Current", UnitMeasurement = "Amps" });
            // States attributes repeat "States" as their measurement. There are eight of them, all
            // fault, operation or control codes by their descriptions.
            _items.Add(new ConnectedUnitAttribute() { Id = "2d2ba076-f5ac-45ef-9a57-279a1862cf9f", Name = "UMRUN-FAULT-CODE", Description = "UNIT MOD RUN FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "fcc2b520-65c3-42f6-a20f-32a8b442d0c7", Name = "REFPOS-SP", Description = "REFRIGERANT LEVEL SP", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "7519b4bb-b3d8-4810-862f-336c2c6c1e11", Name = "VGD-POS(%)", Description = "VGD POSITION", UnitType = "Percentage", UnitMeasurement = "%" });
            // ACC OP HRS is the only Time attribute, measured in "hr".
            _items.Add(new ConnectedUnitAttribute() { Id = "611401cc-3f87-49d8-9630-373907bbe1f0", Name = "ACC OP HRS", Description = "ACCUM OPERATING HOURS", UnitType = "Time", UnitMeasurement = "hr" });
            // Frequency attributes use lower-case "hz". An ordinal string comparison against unit
            // text has to match that exact casing.
            _items.Add(new ConnectedUnitAttribute() { Id = "54bcd7f1-0362-4ff8-999e-37ed0f7a558b", Name = "MTRSpeed", Description = "MOTOR SPEED HZ", UnitType = "Frequency", UnitMeasurement = "hz" });
            _items.Add(new ConnectedUnitAttribute() { Id = "d5c88c9a-713f-4c43-9a0a-39a77d1976c0", Name = "ANTI-SURG-MIN -HZ", Description = "ANTI SURGE MIN FREQ ACTIVE", UnitType = "Frequency", UnitMeasurement = "hz" });
            _items.Add(new ConnectedUnitAttribute() { Id = "4b5624d1-3bda-4a8f-acd4-3a6348508e9c", Name = "MANUAL COND SUPPLY PRESSURE", Description = "COND LIQ SUPPLY PRESS", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "b3c96a74-8bde-4f22-a1f5-3cf1f934d467", Name = "IN-MOT-FLA", Description = "INPUT CURRENT PCT FLA", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "cf21748b-0270-427b-9186-3fec31a5714d", Name = "VSD-IN -VL3", Description = "VSD INPUT VOLTAGE L3", UnitType = "Voltage", UnitMeasurement = "Volt" });
            // Flow attributes use "USGPM". There are two: this one and MANUAL EVAP FLOW RATE near
            // the end.
            _items.Add(new ConnectedUnitAttribute() { Id = "1f53e874-8f1e-43f7-b1bf-44ac6f2ff07e", Name = "MANUAL COND FLOW RATE", Description = "COND FLOW RATE", UnitType = "Flow", UnitMeasurement = "USGPM" });
            _items.Add(new ConnectedUnitAttribute() { Id = "e4452081-8d02-4e43-8f6f-4695f27a730d", Name = "INH-FAULT-CODE", Description = "UNIT INHIBIT FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "cf8380b2-6205-4cf6-ae10-489c0bd6009b", Name = "VSD-CL-SYS-STS", Description = "VSD COOLING SYSTEM STATUS", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "b7a60091-ebd7-4fee-ba35-5168905389cd", Name = "VSD -IN-VOLT LINE-2", Description = "VSD INPUT VOLTAGE L2", UnitType = "Voltage", UnitMeasurement = "Volt" });
            // Energy and demand are separate UnitType values: "Electrical Energy" with "kWh" here,
            // and "Electrical Demand" with "KW" earlier. The two unit strings differ in the case
            // of the k.
            _items.Add(new ConnectedUnitAttribute() { Id = "8b836a7b-d6c9-4f72-b6d0-5763eba33cb8", Name = "VSD IP-KWH", Description = "VSD INPUT KWH", UnitType = "Electrical Energy", UnitMeasurement = "kWh" });
            _items.Add(new ConnectedUnitAttribute() { Id = "d6bb58b9-a5a7-4e6d-a563-5ad87bae281d", Name = "MANUAL EVAP LIQUID SUPPLY PRESS", Description = "EVAP LIQ SUPPLY PRESS", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "ab7b1463-410b-48a7-8a02-5f446fac344a", Name = "VSD-RMS -CTL3", Description = "VSD RMS INPUT CURRENT L3", UnitType = "Current", UnitMeasurement = "Amps" });
            _items.Add(new ConnectedUnitAttribute() { Id = "71efa0f5-0d33-4249-a276-5f7e22daffa0", Name = "VGD-CTRL -STS", Description = "VGD CONTROL STATE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "b9efe810-2759-44ba-af70-60fb616b13e4", Name = "CWS-T", Description = "ENTERING COND WATER TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "c5b6d509-b496-4148-8982-6611e2b1cbc8", Name = "MBC-ROT-MODE", Description = "MBC ROTATION MODE", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "df768674-0495-47fe-b715-662e2b3394e4", Name = "OPS-CODE", Description = "UNIT OPERATION CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "c9adbb39-224f-4552-ba01-67d7701adfee", Name = "CHWF-STS", Description = "CHW FLOW SWITCH STAT", UnitType = "Status", UnitMeasurement = "0-1" });
            _items.Add(new ConnectedUnitAttribute() { Id = "77f10be7-5968-4539-8ad7-7071546c4b30", Name = "CWR-T", Description = "LEAVING COND WATER TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "cf2d6497-89cc-4634-98e6-72496bb8ccca", Name = "WAR-CODE", Description = "UNIT WARNING FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "193db06b-5ffc-4b4f-b5cc-7632bde7be15", Name = "VSDIA-T2", Description = "VSD INTERNAL AMBIENT TEMP 2", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "384db4f2-4701-47a1-afee-80fdcde9c763", Name = "RUN-PER", Description = "RUN PERMISSIVE", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "beea34ed-4596-47de-b920-843faf256309", Name = "CHWR-T", Description = "ENTERING CHW TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "41b5fb9e-78b8-44dc-9f71-86199dff9667", Name = "DISC-SHT", Description = "DISCHARGE SUPERHEAT", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "b6af99e9-ed92-41e2-bbf3-8bdde6dff8da", Name = "MANUAL COND LIQUID RETURN PRESS", Description = "COND LIQ RETURN PRESS", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "d3493a66-b03a-483e-80ac-8d7c1e2abcd6", Name = "DISC-T", Description = "DISCHARGE TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "cf759137-6168-43f1-a7ff-9094af3d7b4a", Name = "VSD PH A-C", Description = "VSD PHASE A OUTPUT CURRENT", UnitType = "Current", UnitMeasurement = "Amps" });
            _items.Add(new ConnectedUnitAttribute() { Id = "bef5c0d5-296f-4988-b463-9343c122ad43", Name = "CHWP-STS", Description = "CHW PUMP STAT", UnitType = "Status", UnitMeasurement = "offon" });
            _items.Add(new ConnectedUnitAttribute() { Id = "3c352646-dd96-48ec-8c23-9c51689da6b6", Name = "InPutCurLimit", Description = "INPUT CURRENT LMT ACTIVE", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "0ea26cb1-eaaa-4af6-92f8-9c618ae57847", Name = "SAF-CODE", Description = "UNIT SAFETY FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "1f07d6e6-0132-4447-9c76-9dd17d3c69ad", Name = "COND-AP", Description = "COND-SMALL-TEMP DIFF", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "3df4d9b1-29d6-48e9-b019-a51b99889794", Name = "MOT-FLA", Description = "MOTOR CURRENT PCT FLA", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "65421e40-a10d-4856-b935-a730a37cd98f", Name = "CHWS-T", Description = "LEAVING CHW TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "0fbc5073-259a-4acc-9bcd-a9fbe5ba7116", Name = "VSD OP-V", Description = "VSD OUTPUT VOLTAGE", UnitType = "Voltage", UnitMeasurement = "Volt" });
            _items.Add(new ConnectedUnitAttribute() { Id = "fcc8ab1c-88c2-4abd-9ffc-abfa90f9d231", Name = "VSD PH C-C", Description = "VSD PHASE C OUTPUT CURRENT", UnitType = "Current", UnitMeasurement = "Amps" });
            _items.Add(new ConnectedUnitAttribute() { Id = "8ac57e05-d3d8-43c7-8f2e-afea2768b49b", Name = "VSD OP-Hz", Description = "VSD OUTPUT FREQUENCY", UnitType = "Frequency", UnitMeasurement = "hz" });
            _items.Add(new ConnectedUnitAttribute() { Id = "d267b7bb-5ab2-4acf-83d8-b3ffbb9d71e7", Name = "CHWTSP", Description = "LEAVING CHW TEMP ACT SP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "985bba5d-1a37-431a-830a-bb0ab855ee0a", Name = "EVAP-AP", Description = "EVP-SMALL-TEMP DIFF", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "2b069149-43e2-4ba1-b4cf-bb8e5c76d2ad", Name = "PRV-POS", Description = "PRE ROTATIONAL VANE POS", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "31620dde-b4ea-4d11-b274-bf17ebcdb721", Name = "VGD-ST-CONT", Description = "VGD STALL COUNT", UnitType = "Count", UnitMeasurement = "Count(number)" });
            // DELTA-P-P and UNIT CONTROL SOURCE are the only entries whose Name and Description
            // are identical.
            _items.Add(new ConnectedUnitAttribute() { Id = "9eee36f2-53a3-40fe-9ab6-c1bef7c12fb3", Name = "DELTA-P-P", Description = "DELTA-P-P", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "45ab7dc9-583c-4dbc-9b6f-c60a799d8c5f", Name = "MOT-WID-AVG-T", Description = "MTR WINDINGAVG TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "1d0e3faa-98c8-4a56-bd43-c6417abbeb17", Name = "EVAP-REF-T", Description = "EVAP REFRIGERANT TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "647db995-3afe-4b17-98c0-cdfeac78e1af", Name = "MANUAL COND REFRIGERANT LEVEL", Description = "COND REFRIGERANT LEVEL", UnitType = "Percentage", UnitMeasurement = "%" });
            _items.Add(new ConnectedUnitAttribute() { Id = "4eb090ec-d70f-4e37-abcf-d8140e486cbd", Name = "REF-CTRL-MODE", Description = "REF LEVEL CNTRL MODE", UnitType = "Status", UnitMeasurement = "0-1" });
            _items.Add(new ConnectedUnitAttribute() { Id = "523404fd-aecd-4018-96a5-e1687842f3ea", Name = "VSDIA-T1", Description = "VSD INTERNAL AMBIENT TEMP 1", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "cc1d6d9a-1355-4ff9-9d34-e2794f066fb5", Name = "EVAP-P", Description = "EVAPORATOR PRESSURE", UnitType = "Pressure", UnitMeasurement = "psi" });
            _items.Add(new ConnectedUnitAttribute() { Id = "7f06a109-af09-4c61-87c9-e39924cf8908", Name = "VSDDC-V", Description = "VSD DC BUS VOLTAGE", UnitType = "Voltage", UnitMeasurement = "Volt" });
            _items.Add(new ConnectedUnitAttribute() { Id = "3e596756-10d8-41c3-b493-e675cddae0a0", Name = "VSD-IN -VL1", Description = "VSD INPUT VOLTAGE L1", UnitType = "Voltage", UnitMeasurement = "Volt" });
            _items.Add(new ConnectedUnitAttribute() { Id = "1ebf8ce0-ac7d-4ab4-aa14-e9f03916997d", Name = "DRLG-T", Description = "DROP LEG REFRIG TEMP", UnitType = "Temperature", UnitMeasurement = "degF" });
            _items.Add(new ConnectedUnitAttribute() { Id = "ba4014a9-60d7-4e23-a0d8-eb4daee279bb", Name = "INT-FAULT-CODE", Description = "UNIT INTERNAL FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            _items.Add(new ConnectedUnitAttribute() { Id = "e867a8ca-897d-425b-b240-f30668056976", Name = "MANUAL EVAP FLOW RATE", Description = "EVAP FLOW RATE", UnitType = "Flow", UnitMeasurement = "USGPM" });
            _items.Add(new ConnectedUnitAttribute() { Id = "90080f14-e1ee-4e29-a33b-fca8c5ff1ebb", Name = "CYC-CODE", Description = "UNIT CYCLING FAULT CODE", UnitType = "States", UnitMeasurement = "States" });
            // Last entry. After it Count is 76, which the constructor's check then sees as
            // non-zero on every later construction.
            _items.Add(new ConnectedUnitAttribute() { Id = "8e831d9b-5e55-408e-9095-ff3b46b29344", Name = "SC-T", Description = "COND SUBCOOLING", UnitType = "Temperature", UnitMeasurement = "degF" });
        }
    }
}
