namespace 收钱快报.ServiceReference2 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="异常记录", Namespace="http://schemas.datacontract.org/2004/07/%E5%BE%AE%E4%BF%A1%E6%94%AF%E4%BB%98%E5%AE%9D%E6%94%B6%E6%AC%BE%E8%AF%AD%E9%9F%B3%E6%92%AD%E6%8A%A5")]
    [System.SerializableAttribute()]
    public class 异常记录 : 存储数据 {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string 堆栈Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string 异常Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime 时间Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int 版本号Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string 用户idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string 类型Field;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 堆栈 {
            get {
                return this.堆栈Field;
            }
            set {
                if ((object.ReferenceEquals(this.堆栈Field, value) != true)) {
                    this.堆栈Field = value;
                    this.RaisePropertyChanged("堆栈");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 异常 {
            get {
                return this.异常Field;
            }
            set {
                if ((object.ReferenceEquals(this.异常Field, value) != true)) {
                    this.异常Field = value;
                    this.RaisePropertyChanged("异常");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime 时间 {
            get {
                return this.时间Field;
            }
            set {
                if ((this.时间Field.Equals(value) != true)) {
                    this.时间Field = value;
                    this.RaisePropertyChanged("时间");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int 版本号 {
            get {
                return this.版本号Field;
            }
            set {
                if ((this.版本号Field.Equals(value) != true)) {
                    this.版本号Field = value;
                    this.RaisePropertyChanged("版本号");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 用户id {
            get {
                return this.用户idField;
            }
            set {
                if ((object.ReferenceEquals(this.用户idField, value) != true)) {
                    this.用户idField = value;
                    this.RaisePropertyChanged("用户id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string 类型 {
            get {
                return this.类型Field;
            }
            set {
                if ((object.ReferenceEquals(this.类型Field, value) != true)) {
                    this.类型Field = value;
                    this.RaisePropertyChanged("类型");
                }
            }
        }
    }
}
