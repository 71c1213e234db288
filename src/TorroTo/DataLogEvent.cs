/*
 * Event arguments carrying one string, stored at construction and read or replaced through the two
 * Data overloads.
 */
using System;

namespace TorroTo
{
    public class DataLogEvent : EventArgs
    {
        string DataPayload;
        public string Data() { return DataPayload; }
        public void Data(string value) {  DataPayload = value; }
        public DataLogEvent(string data)
        {
            Data(data);
        }
    }
}
