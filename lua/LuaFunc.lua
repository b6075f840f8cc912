-- 常用函数
function Log(msg)
	print(msg)
end
